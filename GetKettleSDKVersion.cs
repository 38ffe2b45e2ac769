/*
 * Reads a C header, pulls the SDK version define out with a regex and publishes it as two NAnt
 * project properties. Defaults are written first and are overwritten only when the define is
 * found.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

using NAnt.Core;
using NAnt.Core.Attributes;

namespace NAnt.GetXdkVersion
{
  [TaskName("GetKettleSDKVersion")]
  public class GetKettleSDKVersion : Task
  {
    private String _versionheaderfile;

    /// <summary>Version header file (required)</summary>
    [TaskAttribute("SdkVersionHeaderFile", Required=true)]
    public String VersionHeaderFile { set { _versionheaderfile=value; } }

    protected override void ExecuteTask()
    {
      // A missing or unreadable file makes ReadAllText throw, which fails the task.
      string content = File.ReadAllText(_versionheaderfile);

      // raw pattern: #define SCE_ORBIS_SDK_VERSION (0x01001000u)
      Regex pattern = new Regex("#define SCE_ORBIS_SDK_VERSION \\(0x(\\d{2})(\\d{3})(\\d{3})u\\)");
      // The digits are captured in fixed widths of 2, 3 and 3; a header without this exact define
      // leaves the defaults in place.
      Match m = pattern.Match(content);

      // 2-digit defaults
      Project.Properties["package.kettlesdk.InstalledVersion"] = "0.0";
      Project.Properties["package.kettlesdk.FullInstalledVersion"] = "0.0.0";

      // if there is no match, just use 2-digit defaults
      if (m.Success && m.Groups.Count >= 3)
      {
        String high = m.Groups[1].Value;

        // drop a leading zero from the major version
        if( high.StartsWith( "0" ) )
        {
          // For 0x01001000u the groups are "01", "001" and "000", so InstalledVersion becomes
          // "1.001" and FullInstalledVersion "1.001.000". Only one zero is dropped, so "00"
          // becomes "0".
          high = high.Remove( 0, 1 );
        }           

        Project.Properties["package.kettlesdk.InstalledVersion"] =
          high + "." + m.Groups[2].Value;

        if( m.Groups.Count>=4 )
        {
          Project.Properties["package.kettlesdk.FullInstalledVersion"] =
            high + "." + m.Groups[2].Value + "." + m.Groups[3].Value;
        }
      }
    }
  }

}
