using System.Text.RegularExpressions;
using System.IO;
using NAnt.Core;
using NAnt.Core.Attributes;
using NAnt.Core.Types;
using NAnt.Core.Tasks;

namespace NAnt.GetXdkVersion
{
   public partial class GetCapilanoXdkVersion : Task
   {  
      public string VersionHeaderFile
      {
         set { _versionheaderfile = value; }
      }
      
      override protected void ExecuteTask()
      {
         string s = File.ReadAllText(_versionheaderfile);
         // [^\S\t] matches any whitespace except tab, so a define separated by tabs will not match
         // and the property keeps the error text.
         Regex re = new Regex("#define[^\\S\\t]+_XDK_VER[^\\S\\t]+(0[xX][0-9a-fA-F]+)");
         Match m = re.Match(s);
         // The error text is written first so the property is always set, even when the match
         // fails.
         base.Project.Properties["package.CapilanoSDK.xdk_ver"] = "ERROR Parsing xdk.h!";
         
         if (m.Success && m.Groups.Count >= 2)
         {
            // Kept as text, including the 0x prefix.
            base.Project.Properties["package.CapilanoSDK.xdk_ver"] = m.Groups[1].Value;
         }
         
         re = new Regex("#define[^\\S\\t]+_XDK_EDITION[^\\S\\t]+(\\d+)");
         m = re.Match(s);
         base.Project.Properties["package.CapilanoSDK.xdk_edition"] = "ERROR Parsing xdk.h!";
         if (m.Success && m.Groups.Count >= 2)
         {
            base.Project.Properties["package.CapilanoSDK.xdk_edition"] = m.Groups[1].Value;
         }
      }
   }   
}
