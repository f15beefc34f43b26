// Stand-in for Microsoft.Reporting.WinForms (ReportViewer, LocalReport, ReportDataSource,
// ReportParameter, ProcessingMode): only the members ReportForm calls. RefreshReport reads the
// .rdlc at ReportPath, refuses a parameter the report does not declare and a declared dataset
// that has no source, and shows the parameters and the bound rows as plain text.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode
    {
        Local,
        Remote
    }

    public class LocalProcessingException : Exception
    {
        public LocalProcessingException(string message) : base(message)
        {
        }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public string Value { get; set; }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, DataTable value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public DataTable Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class LocalReport
    {
        private readonly List<ReportParameter> _parameters = new List<ReportParameter>();
        private readonly ReportDataSourceCollection _dataSources = new ReportDataSourceCollection();

        public string ReportPath { get; set; }

        public ReportDataSourceCollection DataSources
        {
            get { return _dataSources; }
        }

        /// <summary>
        /// A name the report at ReportPath does not declare is refused here, as the real one does.
        /// </summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            var declared = Declared("ReportParameter");
            foreach (var p in parameters)
            {
                if (!declared.Contains(p.Name))
                {
                    throw new LocalProcessingException("An attempt was made to set a report parameter '" + p.Name + "' that is not defined in this report.");
                }
                _parameters.RemoveAll(x => x.Name == p.Name);
                _parameters.Add(p);
            }
        }

        private List<string> Declared(string element)
        {
            var doc = XDocument.Load(ReportPath);
            return doc.Descendants().Where(e => e.Name.LocalName == element)
                .Select(e => (string)e.Attribute("Name")).ToList();
        }

        internal string Render()
        {
            var sb = new StringBuilder();
            foreach (var p in _parameters)
            {
                sb.AppendLine(p.Name + ": " + p.Value);
            }
            foreach (var name in Declared("DataSet"))
            {
                var source = _dataSources.FirstOrDefault(s => s.Name == name);
                if (source == null)
                {
                    throw new LocalProcessingException("A data source instance has not been supplied for the data source '" + name + "'.");
                }
                sb.AppendLine();
                sb.AppendLine("[" + name + "]");
                if (source.Value == null)
                {
                    continue;
                }
                foreach (DataRow row in source.Value.Rows)
                {
                    sb.AppendLine(string.Join(", ", source.Value.Columns.Cast<DataColumn>()
                        .Select(c => c.ColumnName + "=" + row[c])));
                }
            }
            return sb.ToString();
        }
    }

    public class ReportViewer : UserControl
    {
        private readonly TextBox _page = new TextBox
        {
            Multiline = true,
            ReadOnly = true,
            ScrollBars = ScrollBars.Both,
            Dock = DockStyle.Fill,
            BackColor = Color.White,
            TabStop = false,
            Font = new Font(FontFamily.GenericMonospace, 9F)
        };

        private LocalReport _localReport = new LocalReport();

        public ReportViewer()
        {
            ProcessingMode = ProcessingMode.Remote;
            Controls.Add(_page);
        }

        public ProcessingMode ProcessingMode { get; set; }

        public LocalReport LocalReport
        {
            get { return _localReport; }
        }

        /// <summary>
        /// Like the real one: back to remote processing and a new LocalReport, so path, sources
        /// and parameters are dropped.
        /// </summary>
        public void Reset()
        {
            _localReport = new LocalReport();
            ProcessingMode = ProcessingMode.Remote;
            _page.Text = "";
        }

        /// <summary>
        /// A processing error is shown in the viewer in place of the report, as the real one does.
        /// </summary>
        public void RefreshReport()
        {
            try
            {
                if (ProcessingMode != ProcessingMode.Local)
                {
                    throw new InvalidOperationException("The report server URL has not been specified.");
                }
                _page.Text = _localReport.Render();
            }
            catch (Exception ex)
            {
                _page.Text = ex.Message;
            }
        }

        public DialogResult PrintDialog()
        {
            using (var dialog = new PrintDialog())
            {
                return dialog.ShowDialog(this);
            }
        }
    }
}
