namespace TaldaVan.Services.Interface
{
    /// <summary>
    /// Marks every provider that ProviderFactory hands out.
    /// </summary>
    public interface IServiceProvider
    {
    }
}
