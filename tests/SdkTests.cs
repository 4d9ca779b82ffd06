/*
 * Checks XmsApi's static helpers: date conversion between DateTime and compact strings, and a
 * renderer whose engine fails to start.
 */
using System;
using welsarix.sdk.api;
using Xunit;

namespace TaldaVan.Tests
{
    public class SdkTests
    {
        [Fact]
        public void ConvertDateTimeReadsCompactFormsAndWritesTheFullOne()
        {
            Assert.Equal(new DateTime(2004, 1, 15, 10, 30, 45, 120), XmsApi.convertDateTime("20040115.103045120"));
            Assert.Equal(new DateTime(2004, 1, 15), XmsApi.convertDateTime("20040115"));
            Assert.Equal("20040115.103045120", XmsApi.convertDateTime(new DateTime(2004, 1, 15, 10, 30, 45, 120)));
            // A fourth fraction digit or a non-digit makes parsing fail, and that failure gives
            // DateTime.MinValue rather than an exception.
            Assert.Equal(DateTime.MinValue, XmsApi.convertDateTime("20040115.1030451234"));
            Assert.Equal(DateTime.MinValue, XmsApi.convertDateTime("2004011X"));
        }

        [Fact]
        public void RendererReportsItsEngineFailureAndWritesNothing()
        {
            IXmsRenderer renderer = XmsApi.createRenderer();
            byte[] output;
            renderer.convert("TIF", new byte[] { 1, 2, 3 }, out output);
            Assert.Equal(800000000, renderer.ResultCode);
            Assert.Equal("failed to initialize renderer engine", renderer.ResultInfo);
            // Assert.Empty throws on null, so convert must still hand back an empty array when it
            // fails.
            Assert.Empty(output);
        }
    }
}
