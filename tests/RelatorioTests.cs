/*
 * Checks the PDF reports of tasks and contacts. Each test creates data for two separate users and
 * asks the list, advanced-search and contact-details pages for a report. It then reads the PDF
 * back as text and asserts that only the requesting user's rows appear, under the expected column
 * header. The Pdf helper checks the response headers, writes the bytes to a temp file and extracts
 * the text by running the external pdftotext program.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Tests;

public class RelatorioTests
{
    // The PDF of the last response, as text read back by pdftotext.
    static async Task<string> Pdf(Navegador nav)
    {
        // Both headers are checked first, so a page that returns HTML instead of a download fails
        // here rather than inside pdftotext.
        Assert.Equal("application/pdf", nav.Resposta.Content.Headers.ContentType.MediaType);
        Assert.Equal("attachment; filename=relatorio.pdf", string.Join(";", nav.Resposta.Content.Headers.GetValues("Content-Disposition")));
        var arquivo = Path.GetTempFileName();
        await File.WriteAllBytesAsync(arquivo, await nav.Resposta.Content.ReadAsByteArrayAsync());
        // The "-" output argument makes pdftotext write the text to standard output, which is
        // redirected and read in full before the exit code is checked.
        var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", $"{arquivo} -") { RedirectStandardOutput = true });
        var texto = await pdftotext.StandardOutput.ReadToEndAsync();
        await pdftotext.WaitForExitAsync();
        Assert.Equal(0, pdftotext.ExitCode);
        return texto;
    }

    [Fact]
    public async Task TarefasDoUsuario()
    {
        // The other user's task sets up the negative check below: "alheia" must never reach this
        // user's report.
        var outro = await Navegador.NovoUsuario();
        await outro.Get("CadastrarTarefa.aspx");
        await outro.Post("btnNova", ("txtTitulo", "Tarefa alheia"), ("txtData", DateTime.Today.AddDays(1).ToString("dd/MM/yyyy")), ("txtHora", "08:00"));
        var nav = await Navegador.NovoUsuario();
        await nav.Get("CadastrarTarefa.aspx");
        await nav.Post("btnNova", ("txtTitulo", "Pagar conta"), ("txtDescricao", "luz"), ("txtData", DateTime.Today.AddDays(1).ToString("dd/MM/yyyy")), ("txtHora", "08:00"), ("txtPrioridade", "Baixa"));

        await nav.Get("ListarTarefas.aspx");
        await nav.Post("btnRelatorio");
        var texto = await Pdf(nav);
        Assert.Contains("Titulo | Descricao | Data | Prioridade", texto);
        // The report writes the time with seconds although the form sent "08:00", so a task due
        // tomorrow is expected as that date in dd/MM/yyyy followed by " 08:00:00".
        Assert.Contains("Pagar conta | luz | " + DateTime.Today.AddDays(1).ToString("dd/MM/yyyy") + " 08:00:00 | Baixa", texto);
        Assert.DoesNotContain("alheia", texto);

        await nav.Get("BuscaAvancadaTarefa.aspx");
        await nav.Post("btnRelatorio");
        Assert.Contains("Pagar conta", await Pdf(nav));
    }

    [Fact]
    public async Task ContatosDoUsuario()
    {
        var outro = await Navegador.NovoUsuario();
        await ContatoTests.Criar(outro, "Alheio");
        var nav = await Navegador.NovoUsuario();
        await ContatoTests.Criar(nav, "Lucia", "2", "Manaus", "AM");

        await nav.Get("ListarContatos.aspx");
        await nav.Post("btnRelatorio");
        var texto = await Pdf(nav);
        Assert.Contains("Nome | Email | Telefone | Categoria | Cidade | Estado", texto);
        Assert.Contains("Lucia | lucia@mail.br | 1199 | Amigo | Manaus | AM", texto);
        Assert.DoesNotContain("Alheio", texto);

        await nav.Get("BuscaAvancadaContato.aspx");
        await nav.Post("btnRelatorio");
        Assert.Contains("Lucia", await Pdf(nav));
        // Takes the id from the first DetalhesContato link in the list; this user created just one
        // contact, so it is Lucia's.
        var id = System.Text.RegularExpressions.Regex.Match(await nav.Get("ListarContatos.aspx"), @"DetalhesContato\.aspx\?id=(\d+)").Groups[1].Value;
        await nav.Get("DetalhesContato.aspx?id=" + id);
        await nav.Post("btnRelatorio");
        Assert.Contains("Lucia", await Pdf(nav));
    }
}
