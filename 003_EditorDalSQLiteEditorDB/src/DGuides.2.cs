/*
 * Assembles the text of a SQLite command from numbered fragments returned by
 * SqlFragments.SqlFragments.Get. GetReplaceCommand appends, in this order: a leading fragment, the
 * table name from JW_Guides.TableName, a joined run built from ReplaceColumnFragments, a middle
 * fragment, a joined run built from ReplaceValueFragments, and two closing fragments.
 * AppendReplaceFragments does the joining for both runs. The two static arrays are read-only state
 * shared by every call.
 */
namespace Editor.DalSQLite.EditorDB
{
    using Editor.Domain.EditorDB;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;

    public partial class DGuides : Editor.DalSQLite.Basic.DBasic, Editor.DalInterface.EditorDB.IGuides, Editor.DalInterface.Basic.IBasic
    {
        /// <summary>
        /// Fragment ids for the first joined run, in the order they appear in the command text; it
        /// holds 134 ids.
        /// </summary>
        private static readonly int[] ReplaceColumnFragments =
        {
            3138, 1536, 3644, 2364, 3664, 2400, 3686, 3720, 3748, 3776,
            3246, 3802, 3818, 3832, 3852, 3868, 3890, 3906, 3928, 3944,
            3966, 3980, 4000, 4016, 4038, 4052, 4072, 4088, 4110, 4124,
            4144, 4160, 4182, 4196, 4216, 4232, 4254, 4268, 4288, 4304,
            4326, 4340, 4360, 4376, 4398, 4412, 4432, 4448, 4470, 4484,
            4504, 4520, 4542, 4556, 4576, 4594, 4618, 4634, 4656, 4672,
            4694, 4710, 4732, 4746, 4766, 4782, 4804, 4818, 4838, 4854,
            4876, 4890, 4910, 4926, 4948, 4962, 4982, 4998, 5020, 5034,
            5054, 5070, 5092, 5106, 5126, 5142, 5164, 5178, 5198, 5214,
            5236, 5250, 5270, 5286, 5308, 5322, 5342, 5360, 5384, 5400,
            5422, 5438, 5460, 5476, 5498, 5512, 5532, 5548, 5570, 5584,
            5604, 5620, 5642, 5656, 5676, 5692, 5714, 5728, 5748, 5764,
            5786, 5800, 5820, 5836, 5858, 5872, 5892, 5908, 5930, 5944,
            5964, 5980, 6002, 6016, 6036, 6052, 6074, 6088, 6108, 6126,
            6150, 6166, 6188, 1212
        };

        /// <summary>
        /// Fragment ids for the second joined run, which is appended after fragment 1244; it also
        /// holds 134 ids.
        /// </summary>
        private static readonly int[] ReplaceValueFragments =
        {
            3274, 1668, 6202, 2516, 6224, 2556, 6248, 6284, 6314, 6344,
            3392, 6372, 6390, 6406, 6428, 6446, 6470, 6488, 6512, 6530,
            6554, 6570, 6592, 6610, 6634, 6650, 6672, 6690, 6714, 6730,
            6752, 6770, 6794, 6810, 6832, 6850, 6874, 6890, 6912, 6930,
            6954, 6970, 6992, 7010, 7034, 7050, 7072, 7090, 7114, 7130,
            7152, 7170, 7194, 7210, 7232, 7252, 7278, 7296, 7320, 7338,
            7362, 7380, 7404, 7420, 7442, 7460, 7484, 7500, 7522, 7540,
            7564, 7580, 7602, 7620, 7644, 7660, 7682, 7700, 7724, 7740,
            7762, 7780, 7804, 7820, 7842, 7860, 7884, 7900, 7922, 7940,
            7964, 7980, 8002, 8020, 8044, 8060, 8082, 8102, 8128, 8146,
            8170, 8188, 8212, 8230, 8254, 8270, 8292, 8310, 8334, 8350,
            8372, 8390, 8414, 8430, 8452, 8470, 8494, 8510, 8532, 8550,
            8574, 8590, 8612, 8630, 8654, 8670, 8692, 8710, 8734, 8750,
            8772, 8790, 8814, 8830, 8852, 8870, 8894, 8910, 8932, 8952,
            8978, 8996, 9020, 1288
        };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder builder = new StringBuilder();
            // The table name is inserted as plain text between two fragments rather than bound as
            // a parameter.
            builder.Append(SqlFragments.SqlFragments.Get(1328) + JW_Guides.TableName + SqlFragments.SqlFragments.Get(474));
            AppendReplaceFragments(builder, ReplaceColumnFragments);
            builder.Append(SqlFragments.SqlFragments.Get(1244));
            AppendReplaceFragments(builder, ReplaceValueFragments);
            // Fragments 1322 and 1106 close the text after the second run, in that order.
            builder.Append(SqlFragments.SqlFragments.Get(1322));
            builder.Append(SqlFragments.SqlFragments.Get(1106));
            // No parameters are added and nothing is executed here; the caller gets the command
            // with only Connection and CommandText set.
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = builder.ToString();
            return command;
        }

        /// <summary>
        /// Appends each id's fragment in array order and puts fragment 390 between neighbours, but
        /// not before the first or after the last. For ids {a, b, c} the result is a, 390, b, 390,
        /// c, and an empty array appends nothing.
        /// </summary>
        private static void AppendReplaceFragments(StringBuilder builder, int[] fragmentIds)
        {
            for (int i = 0; i < fragmentIds.Length; i++)
            {
                if (i > 0)
                {
                    builder.Append(SqlFragments.SqlFragments.Get(390));
                }
                builder.Append(SqlFragments.SqlFragments.Get(fragmentIds[i]));
            }
        }
    }
}
