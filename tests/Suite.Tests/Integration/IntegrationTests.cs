extern alias IntegrationPart;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;
using Integration = IntegrationPart::Integration.Integration;

namespace IntegrationTests
{
    public class IntegrationControlTests
    {
        [Fact]
        public void RowsAddedReadBackThroughTheIndexer()
        {
            using (Integration events = new Integration())
            {
                events.AddRow();
                events.AddRow();
                events[0, 0] = "0.5";
                events[1, 0] = "Slope Sensitivity";
                events[2, 0] = "100";
                events[0, 1] = "2";
                events[1, 1] = "Integrate Inhibit";
                events[2, 1] = "1";
                // Two rows and the grid's new-row entry.
                Assert.Equal(3, events.RowCount);
                Assert.Equal("0.5 Slope Sensitivity 100 X|2 Integrate Inhibit 1 X",
                    string.Join(" ", events[0, 0], events[1, 0], events[2, 0], events[3, 0]) + "|" +
                    string.Join(" ", events[0, 1], events[1, 1], events[2, 1], events[3, 1]));
                events.Clear();
                Assert.Equal(1, events.RowCount);
            }
        }

        [Fact]
        public void AChangedValueRaisesCellValueChangedButAddRowAndClearDoNot()
        {
            using (Integration events = new Integration())
            {
                List<string> raised = new List<string>();
                events.CellValueChanged += (s, e) => raised.Add(e.ColumnIndex + "," + e.RowIndex + "=" + events[e.ColumnIndex, e.RowIndex]);
                events.AddRow();
                events.Clear();
                Assert.Empty(raised);
                events.AddRow();
                events[2, 0] = "5";
                Assert.Equal(new[] { "2,0=5" }, raised);
            }
        }
    }
}
