using System.Data;
using System.Linq;
using Xunit;
using static Sto_Order_Buy.Tests.Orion;

namespace Sto_Order_Buy.Tests
{
    public class MainTests
    {
        [Fact]
        public void Opens_through_the_host_and_lists_the_suppliers()
        {
            StartDb();
            Ui(() =>
            {
                PMain main = OpenMain();
                OrionLUE partner = (OrionLUE)main.Controls.Find("luePartner", true)[0];
                string[] names = partner.DropDownDataSet.Tables[0].Rows.Cast<DataRow>().Select(r => r[partner.DisplayColumn].ToString()).ToArray();
                Assert.Empty(Messages);
                Assert.Contains(names, n => n.Contains("Номин"));
                main.Close();
            });
        }
    }
}
