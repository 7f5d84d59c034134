/*
 * Checks that BImage.GetAll returns each stored TagWord text as it is. It also checks that
 * BImage.UpdateTags writes a tag list as a JSON array to the given image only, which a second
 * GetAll reads back.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using Editor.BLL.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Pro.Common;
using Xunit;

namespace Editor.Tests
{
    public class ImageTagTests
    {
        [Fact]
        public void ImagesAreReadAndTheirTagsSavedAsJson()
        {
            DBKey lKey = TestDB.NewKey();
            using (SQLiteConnection lConn = DBConnect.Open(lKey))
            using (DbCommand cmd = lConn.CreateCommand())
            {
                cmd.CommandText = "INSERT INTO JW_Image(ID, TagWord) VALUES (1, '[\"旧\"]'), (2, '[\"b\"]')";
                cmd.ExecuteNonQuery();
            }
            List<MImage> lImages = BImage.GetAll(lKey);
            // The assert expects the rows in insert order, ID 1 then ID 2.
            Assert.Equal(new[] { "[\"旧\"]", "[\"b\"]" }, lImages.Select(i => i.TagWord));

            BImage.UpdateTags(lKey, lImages[0], new List<string> { "鲜花", "礼品" });

            List<MImage> lAgain = BImage.GetAll(lKey);
            // The stored text must deserialize back to the same two tags in order.
            Assert.Equal(new[] { "鲜花", "礼品" }, JsonHelper.Deserialize<List<string>>(lAgain[0].TagWord));
            // The other image's tags are left untouched.
            Assert.Equal("[\"b\"]", lAgain[1].TagWord);
        }
    }
}
