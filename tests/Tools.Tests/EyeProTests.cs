/*
 * Runs the built EyePro from a private copy, so its saved night-mode flag can be checked in the
 * copy's config without touching the build. Each run is expected to flip the flag, write it back
 * and report the new mode. A config with no usable flag must produce the error message and stay
 * unchanged.
 */
using System.IO;
using Xunit;

namespace Tools.Tests
{
    public class EyeProTests
    {
        private static string CopyOfEyePro()
        {
            // A fresh temp folder on each call, so tests never share a config.
            string folder = Tool.TempFolder();
            string built = Path.GetDirectoryName(Tool.Output("EyePro", "EyePro"));
            foreach (string file in Directory.GetFiles(built))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            // Starts from the config as it ships, whatever earlier runs left in the build.
            File.Copy(Path.Combine(Tool.Root, "EyePro", "App.config"), Path.Combine(folder, "EyePro.dll.config"), true);
            // This dll path plus ".config" is the file that the runs read and write.
            return Path.Combine(folder, "EyePro.dll");
        }

        [Fact]
        public void EachRunFlipsTheSavedFlagAndAppliesIt()
        {
            string eyePro = CopyOfEyePro();

            // The first run reports on, so the shipped config must start with the flag off.
            Assert.Contains("night mode on (0.70)", Tool.Run(eyePro));
            Assert.Contains("value=\"True\"", File.ReadAllText(eyePro + ".config"));

            Assert.Contains("night mode off (0.70)", Tool.Run(eyePro));
            Assert.Contains("value=\"False\"", File.ReadAllText(eyePro + ".config"));
        }

        [Theory]
        [InlineData("<add key=\"other\" value=\"true\" />")]
        [InlineData("<add key=\"isEnable\" value=\"yes\" />")]
        public void MissingOrBadFlagChangesNothing(string setting)
        {
            string eyePro = CopyOfEyePro();
            string config = $"<configuration><appSettings>{setting}</appSettings></configuration>";
            File.WriteAllText(eyePro + ".config", config);

            string output = Tool.Run(eyePro);

            // Neither a missing isEnable key nor a value like "yes" counts as a flag, and Tool.Run
            // still requires exit code 0.
            Assert.Contains("无法读取配置或配置格式错误", output);
            Assert.DoesNotContain("night mode", output);
            Assert.Equal(config, File.ReadAllText(eyePro + ".config"));
        }
    }
}
