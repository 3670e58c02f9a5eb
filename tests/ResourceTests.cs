/*
 * Checks from inside the running program, through reflection on non-public static properties, that
 * every string property of Act.StringsType returns a text and that the Images class has 26 Bitmap
 * properties that all load. The test runs in the program's domain, where GaldaRio.exe is the entry
 * assembly and the pictures are found beside it.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using Xunit;

namespace RaltaLia.Instruments.GaldaRio.Tests
{
    [Collection(ProgramCollection.Name)]
    public class ResourceTests
    {
        private readonly ProgramFixture program;

        public ResourceTests(ProgramFixture program)
        {
            this.program = program;
        }

        /// <summary>
        /// Every key of Strings has its text, and every Images picture loads, from the running
        /// program (GaldaRio.exe the entry assembly, the pictures beside it).
        /// </summary>
        [Fact]
        public void EveryStringAndPictureResolves()
        {
            program.Run(() =>
            {
                const BindingFlags statics = BindingFlags.Static | BindingFlags.NonPublic;
                PropertyInfo[] keys = Act.StringsType.GetProperties(statics).Where(p => p.PropertyType == typeof(string)).ToArray();
                Assert.NotEmpty(keys);
                // The names of the properties that return null are selected, so a failure lists
                // the missing keys.
                Assert.Empty(keys.Where(p => p.GetValue(null) == null).Select(p => p.Name));

                PropertyInfo[] pictures = typeof(GaldaRio).Assembly.GetType("RaltaLia.Instruments.GaldaRio.Resources.Translation.Images")
                    .GetProperties(statics).Where(p => p.PropertyType == typeof(Bitmap)).ToArray();
                // The count of 26 pins the set of pictures, so adding or removing an Images
                // property fails here.
                Assert.Equal(26, pictures.Length);
                Assert.Empty(pictures.Where(p => p.GetValue(null) == null).Select(p => p.Name));
            });
        }
    }
}
