namespace TaldaVan.BusinessObjects
{
    /// <summary>
    /// What was put on a page; the member name is what the annotation log stores.
    /// </summary>
    public enum AnnotationTypes
    {
        AudioSignature
    }
}
