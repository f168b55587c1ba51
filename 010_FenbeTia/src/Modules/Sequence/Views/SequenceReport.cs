/*
 * The sequence table as a report. Its rows come from SequenceObjectDataSource.GetSequenceData,
 * whose obj parameter receives the sequence model before rendering, and each row shows the
 * sequence grid's columns.
 */
using FenbeTia.Modules.Sequence.Models;
using Telerik.Reporting;

namespace FenbeTia.Modules.Sequence.Views
{
    public class SequenceReport : Report
    {
        internal ObjectDataSource objectDataSource1;

        public SequenceReport()
        {
            objectDataSource1 = new ObjectDataSource();
            objectDataSource1.DataSource = typeof(SequenceObjectDataSource);
            objectDataSource1.DataMember = "GetSequenceData";
            objectDataSource1.Parameters.Add(new ObjectDataSourceParameter("obj", typeof(SequenceModel), null));

            DetailSection detail = new DetailSection();
            foreach (string field in new[] { "StatusString", "Name", "Tray", "Position", "MethodAlias", "InjectTimeString",
                                             "StartTimeString", "EndTimeString", "TotalRunTime", "Error" })
                detail.Items.Add(new TextBox { Value = "=Fields." + field });

            Items.Add(detail);
            DataSource = objectDataSource1;
        }
    }
}
