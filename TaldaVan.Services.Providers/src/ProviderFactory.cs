/*
 * Hands out IServiceProvider implementations. GetProvider<T> builds any provider type with a
 * public parameterless constructor except four types. For those four, GetWelsarixApi and the two
 * GetFaxCon overloads must be used, and each chooses between two of them by a flag.
 */
using System;
using System.Xml.Serialization;
using TaldaVan.Services.Interface;
using TaldaVan.Services.Providers;


namespace TaldaVan.Services.Providers
{
    public static class ProviderFactory
    {
        private const bool _InDevMode = false;

        public static TaldaVan.Services.Interface.IServiceProvider GetProvider<T>() where T: TaldaVan.Services.Interface.IServiceProvider, new()
        {
            //With this if statement, GetProvider's usage is extremely limited.  It can only return some known types (i.e. types other than those listed
            //within the "if" statement.)
            if (typeof(T) == typeof(WebServiceProvider) || typeof(T) == typeof(WebServiceAsDllProvider) || typeof(T) == typeof(XfaxServerApiProvider) || typeof(T) == typeof(mockXfaxServerApiProvider))
            {
                throw new Exception("ProviderFactory.GetProvider<T>() not allowed for type.  Only the type's specific Get is allowed.");
            }

            // The new() constraint guarantees a public parameterless constructor, which
            // CreateInstance calls.
            return Activator.CreateInstance<T>();
        }

        public static TaldaVan.Services.Interface.IServiceProvider GetWelsarixApi()
        {
            bool usingMockProvider = false;

            // With the flag left false, the XfaxServerApiProvider branch is the one taken.
            if (usingMockProvider)
            {
                return new mockXfaxServerApiProvider();
            }
            else
            {
                return new XfaxServerApiProvider();
            }
        }

        public static TaldaVan.Services.Interface.IServiceProvider GetFaxCon()
        {
            // The parameterless overload passes false, which yields a WebServiceAsDllProvider.
            return GetFaxCon(false);
        }

        public static TaldaVan.Services.Interface.IServiceProvider GetFaxCon(bool AsWebService)
        {
            if (AsWebService)
            {
                return new WebServiceProvider();
            }

            return new WebServiceAsDllProvider();
        }
    }
}
