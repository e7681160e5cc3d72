// Stand-in for the Crystal Reports engine's report class, which can't be had here. It renders
// no report design: it writes the data source's rows as a plain one-page PDF, one line of text a
// row, the column names first.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportClass : IDisposable
    {
        private DataTable dados;

        public void SetDataSource(DataTable dataTable)
        {
            dados = dataTable;
        }

        /// <summary>
        /// formatType is ignored here: this stub always writes the plain PDF built by Pdf, whereas
        /// Crystal Reports exports in the format that is passed.
        /// </summary>
        public void ExportToHttpResponse(ExportFormatType formatType, HttpResponse response, bool asAttachment, string attachmentName)
        {
            byte[] pdf = Pdf();
            response.Clear();
            response.ContentType = "application/pdf";
            response.AddHeader("Content-Disposition", (asAttachment ? "attachment" : "inline") + "; filename=" + attachmentName + ".pdf");
            response.BinaryWrite(pdf);
            response.End();
        }

        // Lets go of the rows it was given.
        public void Dispose()
        {
            dados = null;
        }

        private byte[] Pdf()
        {
            List<string> linhas = new List<string> { string.Join(" | ", dados.Columns.Cast<DataColumn>().Select(c => c.ColumnName)) };
            linhas.AddRange(dados.Rows.Cast<DataRow>().Select(r => string.Join(" | ", r.ItemArray)));

            int altura = System.Math.Max(842, 60 + 14 * linhas.Count);
            StringBuilder texto = new StringBuilder("BT /F1 10 Tf 40 " + (altura - 40) + " Td 14 TL");
            foreach (string linha in linhas)
            {
                texto.Append(" (").Append(linha.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") ' ");
            }
            texto.Append(" ET");

            Encoding latin1 = Encoding.GetEncoding("ISO-8859-1");
            string conteudo = texto.ToString();
            string[] objetos =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 " + altura + "] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                "<< /Length " + latin1.GetByteCount(conteudo) + " >>\nstream\n" + conteudo + "\nendstream"
            };

            MemoryStream saida = new MemoryStream();
            List<long> posicoes = new List<long>();
            void Escrever(string s) { byte[] b = latin1.GetBytes(s); saida.Write(b, 0, b.Length); }
            Escrever("%PDF-1.4\n");
            for (int i = 0; i < objetos.Length; i++)
            {
                posicoes.Add(saida.Position);
                Escrever((i + 1) + " 0 obj\n" + objetos[i] + "\nendobj\n");
            }
            long xref = saida.Position;
            Escrever("xref\n0 " + (objetos.Length + 1) + "\n0000000000 65535 f \n");
            foreach (long p in posicoes)
            {
                Escrever(p.ToString("D10") + " 00000 n \n");
            }
            Escrever("trailer\n<< /Size " + (objetos.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return saida.ToArray();
        }
    }
}
