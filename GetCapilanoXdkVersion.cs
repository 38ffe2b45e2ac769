/*
 * Reads the header file named by the required XdkVersionHeaderFile attribute and publishes two
 * project properties: the hexadecimal _XDK_VER define and the decimal _XDK_EDITION define. Each
 * value comes from the first regex match anywhere in the file's whole text.
 */
using System.Text.RegularExpressions;
using System.IO;
using NAnt.Core;
using NAnt.Core.Attributes;

namespace NAnt.GetXdkVersion
{
   [TaskName("GetCapilanoXdkVersion")]
   public partial class GetCapilanoXdkVersion : Task
   {  
      /// <summary>
      /// Filled only through the write-only property; ExecuteTask reads the whole file at this path
      /// in one call.
      /// </summary>
      private string _versionheaderfile;

      [TaskAttribute("XdkVersionHeaderFile", Required=true)]
      public string VersionHeaderFile
      {
         set { _versionheaderfile = value; }
      }
      
      override protected void ExecuteTask()
      {
         string s = File.ReadAllText(_versionheaderfile);
         // Captures the hex literal after the name, so "#define _XDK_VER 0x1A2B" yields "0x1A2B".
         Regex re = new Regex("#define\\s+_XDK_VER\\s+(0[xX][0-9a-fA-F]+)");
         Match m = re.Match(s);
         // The error text is written first so the property is always set, even when the match
         // fails.
         base.Project.Properties["package.CapilanoSDK.xdk_ver"] = "ERROR Parsing xdk.h!";
         
         if (m.Success && m.Groups.Count >= 2)
         {
            // Kept as text, including the 0x prefix.
            base.Project.Properties["package.CapilanoSDK.xdk_ver"] = m.Groups[1].Value;
         }
         
         // Captures only decimal digits, so "#define _XDK_EDITION 42" yields "42".
         re = new Regex("#define\\s+_XDK_EDITION\\s+(\\d+)");
         m = re.Match(s);
         base.Project.Properties["package.CapilanoSDK.xdk_edition"] = "ERROR Parsing xdk.h!";
         if (m.Success && m.Groups.Count >= 2)
         {
            base.Project.Properties["package.CapilanoSDK.xdk_edition"] = m.Groups[1].Value;
         }
      }
   }   
}
