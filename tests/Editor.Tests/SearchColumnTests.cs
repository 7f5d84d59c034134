/*
 * Reads the metadata attached to EAdSearchAll.PBudget and checks its table, value type, column and
 * label against the plan budget column.
 */
using Pro.Common;
using Xunit;

namespace Editor.Tests
{
    public class SearchColumnTests
    {
        [Fact]
        public void MemberReadsBackTableTypeColumnAndLabel()
        {
            AttachSearchColumnDataAttributes lData = AttachSearchColumnDataAttributes.Get(EAdSearchAll.PBudget);
            Assert.Equal("JW_Plan", lData.TableName);
            Assert.Equal(SearchColumnValueType.Decimal, lData.ValueType);
            Assert.Equal("Budget", lData.ColumnName);
            Assert.Equal("计划预算", lData.Label);
        }
    }
}
