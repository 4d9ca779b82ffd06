namespace TaldaVan.BusinessObjects
{
    /// <summary>
    /// One document of a delivery, as the fax server's delivery XML lists it.
    /// </summary>
    public class FaxDocument
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public int PageCount { get; set; }
    }
}
