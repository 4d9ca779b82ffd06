using System;
using System.Collections.Generic;
using System.Linq;
using TaldaVan.BusinessObjects;
using TaldaVan.Services.Interface;
using TaldaVan.Services.Providers;
using Xunit;

namespace TaldaVan.Tests
{
    [Collection("StandIns")]
    public class FaxConTests
    {
        public static IEnumerable<object[]> Providers()
        {
            yield return new object[] { true };
            yield return new object[] { false };
        }

        private static IWebServiceProvider FaxCon(bool overSoap)
        {
            return (IWebServiceProvider)ProviderFactory.GetFaxCon(overSoap);
        }

        [Theory, MemberData(nameof(Providers))]
        public void LoginGivesTheUserOrNothing(bool overSoap)
        {
            UserData user = FaxCon(overSoap).LoginUser("ann", "pw");
            Assert.Equal("ann", user.logonName);
            Assert.True(long.Parse(user.userId) > 0);
            Assert.Null(FaxCon(overSoap).LoginUser("ann", "wrong"));
            Assert.Equal(0, FaxCon(overSoap).Login("nobody", "pw"));
        }
    }
}
