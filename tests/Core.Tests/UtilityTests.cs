using System;
using System.Configuration;
using System.IO;
using System.Linq.Expressions;
using DevExpress.Data.Filtering;
using Xunit;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Utility;
using Zennenex.Utility.Extenstion;

namespace Core.Tests
{
    public class UtilityTests
    {
        /// <summary>
        /// Points ConfigFileUtility at a chosen file instead of the running executable's config.
        /// </summary>
        private class FileConfigStrategy : IConfigFileUtilityInstallationPathFinderStrategy
        {
            public FileConfigStrategy(string path)
            {
                Config = ConfigurationManager.OpenMappedExeConfiguration(
                    new ExeConfigurationFileMap { ExeConfigFilename = path }, ConfigurationUserLevel.None);
            }

            public System.Configuration.Configuration Config { get; }
        }

        private static void UseConfig(string appSettings)
        {
            // A unique temp file per call, so one test never reads another's settings. The files
            // are not removed.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
            File.WriteAllText(path, "<?xml version=\"1.0\"?><configuration><appSettings>" + appSettings + "</appSettings></configuration>");
            // The strategy is global state that each test replaces. Tests that use it must not run
            // concurrently.
            ConfigFileUtility.SetInstallationPathFinderStrategy(new FileConfigStrategy(path));
        }

        [Fact]
        public void ProgramStartHandsTheConfiguredConnectionStringToContexts()
        {
            UseConfig("<add key=\"LORVIROBankConnectionString\" value=\"Data Source=localhost;Initial Catalog=LORVIROBank\"/>");
            var provider = new ConnectionStringProvider();
            // "notfound" is returned only when the key is missing or unreadable.
            provider.SetConnectionString(ConfigFileUtility.GetStringValue("LORVIROBankConnectionString", "notfound"));
            // Rebind drops any earlier binding. The value is then read back through the kernel's
            // IServiceProvider face.
            DIContainer.Current.Kernel.Rebind<IConnectionStringProvider>().ToConstant(provider);

            var fromKernel = (IConnectionStringProvider)((IServiceProvider)DIContainer.Current.Kernel).GetService(typeof(IConnectionStringProvider));

            Assert.Equal("Data Source=localhost;Initial Catalog=LORVIROBank", fromKernel.GetConnectionString());
        }

        [Fact]
        public void ConfigValuesFallBackToTheDefaultWhenMissingOrUnreadable()
        {
            UseConfig("<add key=\"MonitorSize\" value=\"large\"/><add key=\"IsActive\" value=\"yes\"/>");

            // "large" is not an int, so the default of 1 comes back.
            Assert.Equal(1, ConfigFileUtility.GetIntValue("MonitorSize", 1));
            Assert.True(ConfigFileUtility.GetBoolValue("IsActive", true));
            // This file has no such key, so the default is returned.
            Assert.Equal("notfound", ConfigFileUtility.GetStringValue("LORVIROBankConnectionString", "notfound"));
        }

        [Fact]
        public void AndRebindsTheSecondLambdaToTheFirstParameter()
        {
            Expression<Func<int, bool>> above = x => x > 1;
            // The second lambda's y must be rebound to x, or the combined body would reference an
            // unbound parameter. 3 satisfies both conditions; 7 fails the second.
            var between = above.And(y => y < 5).Compile();

            Assert.True(between(3));
            Assert.False(between(7));
        }

        [Fact]
        public void CommaDelimitingKeepsTheMinusSignApart()
        {
            // Grouping applies to the digits only: -123456 gives "-123,456", not "-,123,456".
            Assert.Equal("-123,456", (-123456).ToCommaDelimited());
        }

        [Fact]
        public void LastPersianMonthEndsWhereTheNextYearStarts()
        {
            // Month 12 of 1402 must end exactly one millisecond before month 1 of 1403 starts.
            Assert.Equal(DateTimeUtility.GetMonthStartDate(1403, 1).AddMilliseconds(-1), DateTimeUtility.GetMonthEndDate(1402, 12));
        }

        [Fact]
        public void InvalidPersianDateNamesTheInput()
        {
            var error = Assert.Throws<Exception>(() => DateTimeUtility.GetDate(14021399));
            // The exception message must carry the rejected input as given.
            Assert.Contains("14021399", error.Message);
        }

        [Fact]
        public void CriteriaPatchDropsTheSkippedPropertyFromAGroup()
        {
            var kept = new BinaryOperator(new OperandProperty("Name"), new OperandValue("Ali"), BinaryOperatorType.Equal);
            var skipped = new BinaryOperator(new OperandProperty("Balance"), new OperandValue(0), BinaryOperatorType.Greater);

            // The skip list is comma-separated. Dropping Balance leaves a one-operand group, and
            // Patch must return that operand itself.
            var patched = CriteriaPatcherSkipProperties.Patch(new GroupOperator(GroupOperatorType.And, new CriteriaOperator[] { kept, skipped }), "Balance,Debt");

            Assert.Same(kept, patched);
        }
    }
}
