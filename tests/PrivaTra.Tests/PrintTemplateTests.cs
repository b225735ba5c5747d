/*
 * Checks that a PAGEPROP written with SaveToFile and read into a new instance with LoadFromFile
 * matches the saved one in every field. The test writes to a temporary file and deletes it in
 * finally, so the file is removed even when an assertion throws.
 */
using System.IO;
using Xunit;

namespace PrivaTra.Tests
{
    public class PrintTemplateTests
    {
        // The print preview's Save Template writes this file, and its predefined templates read it back.
        [Fact]
        public void SavedPrintTemplateReadsBackFieldForField()
        {
            // The fractions .5, .25 and .75 are exact in binary, so Assert.Equal can compare the
            // floats exactly after a lossless round trip, and any rounding to whole numbers fails
            // the test.
            util.PAGEPROP saved = new util.PAGEPROP();
            saved.vn = 3;
            saved.cardw = 1050.5f;
            saved.cardh = 600.25f;
            saved.vpitch = 640f;
            saved.hpitch = 1100f;
            saved.lmarg = 120.5f;
            saved.tmarg = 90.75f;
            saved.units = util.Units.Milims;
            saved.paper = 4;
            saved.templNm = "Avery 5371";
            saved.paperNm = "NorthAmericaLetter";
            // GetTempFileName creates an empty file, so SaveToFile writes over an existing file.
            string path = Path.GetTempFileName();
            try
            {
                saved.SaveToFile(path);
                util.PAGEPROP loaded = new util.PAGEPROP();
                loaded.LoadFromFile(path);

                Assert.Equal(saved.vn, loaded.vn);
                Assert.Equal(saved.cardw, loaded.cardw);
                Assert.Equal(saved.cardh, loaded.cardh);
                Assert.Equal(saved.vpitch, loaded.vpitch);
                Assert.Equal(saved.hpitch, loaded.hpitch);
                Assert.Equal(saved.lmarg, loaded.lmarg);
                Assert.Equal(saved.tmarg, loaded.tmarg);
                Assert.Equal(saved.units, loaded.units);
                Assert.Equal(saved.paper, loaded.paper);
                Assert.Equal(saved.templNm, loaded.templNm);
                Assert.Equal(saved.paperNm, loaded.paperNm);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
