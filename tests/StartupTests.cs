using System.Linq;
using eFaturaPortal;
using NUnit.Framework;

namespace eFatura.Tests
{
    [TestFixture]
    public class StartupTests
    {
        [Test]
        public void SecondStartReadsDatabaseIniAndAsksOnlyTheLogin()
        {
            using (var p = new Portal())
            {
                Portal.Sql(p.Otel, "INSERT INTO OTEL VALUES ('')");
                p.SaveDefinitions();
                p.Open();
                CollectionAssert.AreEqual(new[] { "FLogin: Kullanıcı Girişi" }, p.Seen);
                Assert.IsTrue(Utils.isEtsV4());
                Assert.IsFalse(Utils.isOtelV4());
                Assert.AreEqual("Otel programı için vergi numarası bilgisi girilmemiş.", p.Item<DevExpress.XtraBars.BarStaticItem>("mnuKritik").Caption);
            }
        }
    }
}
