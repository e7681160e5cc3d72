/*
 * Covers the task pages end to end: creating a task with date validation, the list of upcoming
 * tasks, details and editing, deletion, isolation between users, quick and advanced search, the
 * day panel and logout. Criar fills the creation form with Dia producing dates relative to today,
 * so the tests do not depend on the calendar. Id pulls a task's id from the list HTML so that
 * later requests can address it.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace Tests;

public class TarefaTests
{
    /// <summary>
    /// Dia(2) is the day after tomorrow and Dia(-1) is yesterday, both in the dd/MM/yyyy format the
    /// forms expect.
    /// </summary>
    static string Dia(int dias) => DateTime.Today.AddDays(dias).ToString("dd/MM/yyyy");

    static async Task<string> Criar(Navegador nav, string titulo, string descricao, string data, string hora = "10:00", string prioridade = "Alta")
    {
        await nav.Get("CadastrarTarefa.aspx");
        // Returns the HTML of the response, so callers can assert on the success or validation
        // message.
        return await nav.Post("btnNova", ("txtTitulo", titulo), ("txtDescricao", descricao), ("txtData", data), ("txtHora", hora), ("txtPrioridade", prioridade));
    }

    /// <summary>
    /// The lazy match picks the first details link after the title's text. If the title is missing,
    /// Groups[1].Value is an empty string.
    /// </summary>
    static string Id(string html, string titulo) =>
        System.Text.RegularExpressions.Regex.Match(html, titulo + @"[\s\S]*?DetalhesTarefa\.aspx\?id=(\d+)").Groups[1].Value;

    [Fact]
    public async Task CadastrarRecusaDataPassada()
    {
        var nav = await Navegador.NovoUsuario();
        Assert.Contains("Tarefa cadastrada com sucesso!", await Criar(nav, "Dentista", "consulta", Dia(2)));
        Assert.Contains("Escolha uma data válida", await Criar(nav, "Ontem", "passou", Dia(-1)));
        // An empty date and hour is refused with the same message as a past date.
        Assert.Contains("Escolha uma data válida", await Criar(nav, "Sem data", "vazia", "", ""));
        var lista = await nav.Get("ListarTarefas.aspx");
        Assert.Contains("Dentista", lista);
        Assert.DoesNotContain("Ontem", lista);
    }

    [Fact]
    public async Task ListaSoAsProximasDoUsuarioMaisCedoPrimeiro()
    {
        var outro = await Navegador.NovoUsuario();
        await Criar(outro, "AlheiaX", "de outro", Dia(1));
        var nav = await Navegador.NovoUsuario();
        await Criar(nav, "Depois", "b", Dia(5));
        await Criar(nav, "Antes", "a", Dia(1));
        var lista = await nav.Get("ListarTarefas.aspx");
        Assert.DoesNotContain("AlheiaX", lista);
        // "Antes" was created after "Depois" but is due earlier, so it must come first. This shows
        // the list is sorted by date, not by insertion order.
        Assert.True(lista.IndexOf("Antes") < lista.IndexOf("Depois"));
        // The list shows date and time without seconds, unlike the PDF report.
        Assert.Contains(Dia(5) + " 10:00", lista);
    }

    [Fact]
    public async Task DetalhesEditarSalvarEExcluir()
    {
        var nav = await Navegador.NovoUsuario();
        await Criar(nav, "Reuniao", "pauta", Dia(3), "09:30", "Baixa");
        var id = Id(await nav.Get("ListarTarefas.aspx"), "Reuniao");
        var detalhes = await nav.Get("DetalhesTarefa.aspx?id=" + id);
        // The readonly attribute must come before txtTitulo in the same tag, so the details page
        // opens with the fields locked until btnEditar is posted.
        Assert.Matches(@"readonly=""ReadOnly""[^>]*txtTitulo", detalhes);
        Assert.Contains("value=\"" + Dia(3) + "\"", detalhes);
        Assert.Contains("value=\"09:30\"", detalhes);
        await nav.Post("btnEditar");
        // Saving with date and hour cleared is refused, and the next save with valid values still
        // succeeds.
        Assert.Contains("Escolha uma data válida", await nav.Post("btnSalvar", ("txtData", ""), ("txtHora", "")));
        Assert.Contains("Tarefa atualizada com sucesso!", await nav.Post("btnSalvar", ("txtTitulo", "Reuniao geral"), ("txtData", Dia(4)), ("txtHora", "14:15"), ("txtPrioridade", "Alta")));
        var lista = await nav.Get("ListarTarefas.aspx");
        Assert.Contains("Reuniao geral", lista);
        Assert.Contains(Dia(4) + " 14:15", lista);

        await nav.Get("ExcluirTarefa.aspx?id=" + id);
        // Deletion ends on the list page, whose HTML no longer holds the edited title.
        Assert.EndsWith("ListarTarefas.aspx", nav.Url.AbsolutePath);
        Assert.DoesNotContain("Reuniao geral", nav.Html);
    }

    [Fact]
    public async Task OutroUsuarioNaoVeNemExcluiATarefa()
    {
        var dono = await Navegador.NovoUsuario();
        await Criar(dono, "Segredo", "s", Dia(2));
        var id = Id(await dono.Get("ListarTarefas.aspx"), "Segredo");
        var nav = await Navegador.NovoUsuario();
        // Another user gets neither the details nor the deletion. The owner's list still shows the
        // task after the attempt.
        Assert.DoesNotContain("Segredo", await nav.Get("DetalhesTarefa.aspx?id=" + id));
        await nav.Get("ExcluirTarefa.aspx?id=" + id);
        Assert.Contains("Segredo", await dono.Get("ListarTarefas.aspx"));
    }

    [Fact]
    public async Task BuscaRapidaPorTituloOuDescricao()
    {
        var nav = await Navegador.NovoUsuario();
        await Criar(nav, "Mercado", "comprar pão", Dia(1));
        await Criar(nav, "Academia", "treino", Dia(1));
        await nav.Get("ListarTarefas.aspx");
        // "pão" only matches Mercado's description, so the quick search looks at descriptions as
        // well as titles and lands on BuscarTarefa.aspx.
        var achadas = await nav.Post("btlTarefa", ("txtBuscaRapida", "pão"));
        Assert.Contains("BuscarTarefa.aspx", nav.Url.AbsolutePath);
        Assert.Contains("Mercado", achadas);
        Assert.DoesNotContain("Academia", achadas);
    }

    [Fact]
    public async Task BuscaAvancadaCombinaFiltrosEIgnoraVazios()
    {
        var nav = await Navegador.NovoUsuario();
        // A random 8-character prefix makes the title filter match only the tasks created in this
        // test.
        var marca = Guid.NewGuid().ToString("N")[..8];
        await Criar(await Navegador.NovoUsuario(), marca + "Z", "x", Dia(2));
        await Criar(nav, marca + "A", "x", Dia(2), "10:00", "Alta");
        await Criar(nav, marca + "B", "x", Dia(6), "10:00", "Alta");
        await Criar(nav, marca + "C", "x", Dia(2), "10:00", "Baixa");
        await nav.Get("BuscaAvancadaTarefa.aspx");
        // With only the title filled, the empty filters are ignored. All three of this user's
        // tasks appear, but not the other user's task with the same prefix.
        var todas = await nav.Post("btnCadastrar", ("txtTitulo", marca));
        Assert.Contains(marca + "A", todas);
        Assert.Contains(marca + "B", todas);
        Assert.Contains(marca + "C", todas);
        Assert.DoesNotContain(marca + "Z", todas);
        // A range from Dia(1) to Dia(2) plus "Alta" keeps A (day 2, Alta), drops B (day 6) and C
        // (Baixa). This also shows that the end date is inclusive.
        var filtradas = await nav.Post("btnCadastrar", ("txtTitulo", marca), ("txtDataIni", Dia(1)), ("txtDataFim", Dia(2)), ("txtPrioridade", "Alta"));
        Assert.Contains(marca + "A", filtradas);
        Assert.DoesNotContain(marca + "B", filtradas);
        Assert.DoesNotContain(marca + "C", filtradas);
    }

    [Fact]
    public async Task PainelMostraTarefasDeHojeEDoDiaEscolhido()
    {
        var nav = await Navegador.NovoUsuario();
        // 23:59 keeps today's task in the future for almost the whole day.
        await Criar(nav, "Hoje tarde", "h", Dia(0), "23:59");
        await Criar(nav, "Semana que vem", "s", Dia(7));
        var pagina = await nav.Get("ListarTarefas.aspx");
        Assert.Contains(">Hoje tarde</a>", pagina);
        Assert.DoesNotContain(">Semana que vem</a>", pagina);
        // The day picker takes yyyy-MM-dd, unlike the dd/MM/yyyy text fields.
        pagina = await nav.Post("btnListarDia", ("dtSel", DateTime.Today.AddDays(7).ToString("yyyy-MM-dd")));
        Assert.Contains(">Semana que vem</a>", pagina);
        Assert.DoesNotContain(">Hoje tarde</a>", pagina);
    }

    [Fact]
    public async Task SairVoltaAoInicioEFechaAsPaginas()
    {
        var nav = await Navegador.NovoUsuario();
        await nav.Get("ListarTarefas.aspx");
        // After LinkButton1, the page and any later request for a protected page end on
        // Default.aspx.
        await nav.Post("LinkButton1");
        Assert.EndsWith("/Default.aspx", nav.Url.AbsolutePath);
        await nav.Get("CadastrarTarefa.aspx");
        Assert.EndsWith("/Default.aspx", nav.Url.AbsolutePath);
        await nav.Get("ListarTarefas.aspx");
        Assert.EndsWith("/Default.aspx", nav.Url.AbsolutePath);
    }
}
