/*
 * Checks which providers ProviderFactory builds through its generic GetProvider and which come
 * only from the dedicated getters GetWelsarixApi and GetFaxCon.
 */
using System;
using TaldaVan.Services.Providers;
using Xunit;

namespace TaldaVan.Tests
{
    public class ProviderFactoryTests
    {
        [Fact]
        public void GetProviderRefusesTheProvidersWithTheirOwnGetAndCreatesTheOthers()
        {
            // xUnit's Assert.Throws matches the exact exception type, so these pass only when
            // GetProvider throws a plain Exception and not a subclass of it.
            Assert.Throws<Exception>(() => ProviderFactory.GetProvider<WebServiceProvider>());
            Assert.Throws<Exception>(() => ProviderFactory.GetProvider<WebServiceAsDllProvider>());
            Assert.Throws<Exception>(() => ProviderFactory.GetProvider<XfaxServerApiProvider>());
            Assert.Throws<Exception>(() => ProviderFactory.GetProvider<mockXfaxServerApiProvider>());
            Assert.IsType<XmsApiProvider>(ProviderFactory.GetProvider<XmsApiProvider>());
            Assert.IsType<CustomerCustomizationProvider>(ProviderFactory.GetProvider<CustomerCustomizationProvider>());
        }

        [Fact]
        public void TheSpecificGetsHandOutTheProviderTheirCodeChooses()
        {
            Assert.IsType<XfaxServerApiProvider>(ProviderFactory.GetWelsarixApi());
            Assert.IsType<WebServiceProvider>(ProviderFactory.GetFaxCon(true));
            Assert.IsType<WebServiceAsDllProvider>(ProviderFactory.GetFaxCon(false));
            // With no argument GetFaxCon must pick the same provider as GetFaxCon(false).
            Assert.IsType<WebServiceAsDllProvider>(ProviderFactory.GetFaxCon());
        }
    }
}
