/*
 * Checks AppConfig.config in the per-user configuration folder. The file is deleted and then
 * expected with default values, a history entry must reach the file after saving, and a save that
 * cannot be written must return false.
 */
using System.IO;
using AppLib.Settings;
using Xunit;

namespace AppLib.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ConfigFileIsCreatedWithDefaultsAndSavesHistory()
        {
            string path = Path.Combine(CommonSettings.ProgramConfigCompanyAndProductAndAppPath, "AppConfig.config");
            File.Delete(path);

            AppLibSettings settings = AppConfigProvider<AppLibSettings>.GetConfigData;
            Assert.Equal("127.0.0.1", settings.Address);
            Assert.Contains("<Port>7007</Port>", File.ReadAllText(path));

            settings.AddNewHistoryItem("history-host");
            Assert.True(AppConfigProvider<AppLibSettings>.SaveConfigData());
            Assert.Contains("history-host", File.ReadAllText(path));

            // A LoginType the enum does not define makes every write throw.
            settings.LoginType = (pclibCS.Connect.LnConnectType)99;
            Assert.False(AppConfigProvider<AppLibSettings>.SaveConfigData());
            // Puts back a valid value, so that later saves of the shared settings object can
            // succeed.
            settings.LoginType = pclibCS.Connect.LnConnectType.Tcp;
        }
    }
}
