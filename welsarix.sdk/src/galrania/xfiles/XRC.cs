/*
 * Shared return codes for the xfiles helpers: SUCCESS is zero, and each other outcome has its own
 * nonzero value.
 */
namespace galrania.xfiles
{
    public class XRC
    {
      public const int   SUCCESS    = 0;
      public const int   INFO       = 100000000;
      public const int   WARNING    = 200000000;
      public const int   ERROR      = 400000000;
      public const int   EXCEPTION  = 800000000;
    } // end class
} // namespace
