/*
 * Checks the Kettle and Capilano version tasks against temporary header files: each case expects
 * parsed values when the header has the defines, and fixed fallback values when it is empty.
 * Header writes the text to a new temp file and returns its path for VersionHeaderFile; Run
 * attaches a fresh Project, executes the task and returns that project's property dictionary.
 */
using System.Collections.Generic;
using System.IO;
using NAnt.Core;
using NAnt.GetXdkVersion;
using Xunit;

public class TaskTests
{
   static string Header(string text)
   {
      string path = Path.GetTempFileName();
      File.WriteAllText(path, text);
      return path;
   }

   static Dictionary<string, string> Run(Task task)
   {
      // A new Project for each run keeps properties from earlier cases out of the dictionary the
      // asserts read.
      task.Project = new Project();
      task.Execute();
      return task.Project.Properties;
   }

   [Theory]
   [InlineData("#define SCE_ORBIS_SDK_VERSION (0x04508001u)", "4.508", "4.508.001")]
   [InlineData("", "0.0", "0.0.0")]
   public void KettleSetsVersionsOrDefaults(string header, string version, string fullVersion)
   {
      var properties = Run(new GetKettleSDKVersion { VersionHeaderFile = Header(header) });
      Assert.Equal(version, properties["package.kettlesdk.InstalledVersion"]);
      Assert.Equal(fullVersion, properties["package.kettlesdk.FullInstalledVersion"]);
   }

   [Theory]
   [InlineData("#define _XDK_VER\t0x295A0AD4\n#define _XDK_EDITION\t170600", "0x295A0AD4", "170600")]
   [InlineData("", "ERROR Parsing xdk.h!", "ERROR Parsing xdk.h!")]
   public void CapilanoSetsVersionAndEditionOrErrorText(string header, string version, string edition)
   {
      var properties = Run(new GetCapilanoXdkVersion { VersionHeaderFile = Header(header) });
      Assert.Equal(version, properties["package.CapilanoSDK.xdk_ver"]);
      Assert.Equal(edition, properties["package.CapilanoSDK.xdk_edition"]);
   }
}
