using System.Collections.Generic;
using System.IO;
using CommonHelper.SingleClass;
using Xunit;

namespace Tests
{
    public class LauncherTests
    {
        [Fact]
        public void NewestVersionFolderComesFirstAndOtherFoldersAreSkipped()
        {
            string dir = TestDirs.Create();
            foreach (string name in new[] { "99", "105", "7", "v200", "1.0", "Log" })
                Directory.CreateDirectory(Path.Combine(dir, name));

            List<string> revisions = UtilitySingle.GetRevisionList(dir);
            revisions.Sort((a, b) => UtilitySingle.CompareVersion(a, b) ? -1 : UtilitySingle.CompareVersion(b, a) ? 1 : 0);

            Assert.Equal(new[] { "105", "99", "7" }, revisions);
        }
    }
}
