using Xunit;
using Fa = System.Collections.Fa;

namespace Tests
{
    public class FaTests
    {
        [Fact]
        public void ShapesAndReversesPersianWord()
        {
            // کتاب: ک initial, ت medial, ا final (never joins forward), ب isolated; then visual order.
            Assert.Equal("\uFE8F\uFE8E\uFE98\uFB90", Fa.faConvert("\u06A9\u062A\u0627\u0628"));
        }

        [Fact]
        public void KeepsLatinAndDigitsLeftToRight()
        {
            // سلام Hello 123: Latin/digit run keeps its order; سلام is shaped (with لا ligature) and reversed.
            Assert.Equal("Hello 123 \uFEE1\uFEFC\uFEB3", Fa.faConvert("\u0633\u0644\u0627\u0645 Hello 123"));
        }
    }
}
