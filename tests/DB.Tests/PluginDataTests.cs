using System.Data;
using System.Linq;
using ServiceDesktop.Infrastructure.DB;
using Xunit;

namespace DB.Tests
{
    public class PluginDataTests
    {
        [Fact]
        public void TheShippedDatabaseListsThePluginsAndTheirCategories()
        {
            var db = new iSDDataBase();
            DataTable plugins = db.GetPluginData();
            DataTable categories = db.GetPluginCategoryData();

            // Read the way the plug-in enumerator reads every row.
            var rows = plugins.Rows.Cast<DataRow>().ToDictionary(r => r.GetString("Key"));
            // ToDictionary above throws on a repeated Key, so plug-in keys must be unique for the
            // test to pass.
            var categoryKeys = categories.Rows.Cast<DataRow>().Select(r => r.GetString("Key")).ToList();
            Assert.All(rows.Values, r =>
            {
                // Each plug-in must name an existing category key and have a positive Order.
                Assert.Contains(r.GetString("Category"), categoryKeys);
                Assert.True(r.GetInt("Order") > 0);
            });
            // Sorted, the category orders must be exactly 1, 2, 3: three categories with no gaps
            // or repeats.
            Assert.Equal(new[] { 1, 2, 3 }, categories.Rows.Cast<DataRow>().Select(r => r.GetInt("Order")).OrderBy(o => o));

            // The indexer throws if the key is absent, so this also checks that the plug-in is
            // listed.
            DataRow spq = rows["ServiceDesktop.Plugins.SPQ.SPQPlugin"];
            Assert.Equal("Plugins/SPQ/ServiceDesktop.Plugins.SPQ.dll", spq.GetString("ModuleFile"));
            Assert.True(spq.GetBool("IsNeedDog"));
            Assert.False(rows["ServiceDesktop.Plugins.RegDog.RegDogPlugin"].GetBool("IsNeedLogin"));
            Assert.True(rows.ContainsKey("ServiceDesktop.Plugins.ICC.ICCPlugin"));
        }
    }
}
