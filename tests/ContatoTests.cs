/*
 * End-to-end tests that drive the running agenda site over HTTP through Navegador, covering
 * contact creation, listing, editing, deletion and search. Each test signs up fresh users, so
 * contacts left by other tests or earlier runs belong to someone else and can't match. Criar fills
 * and posts the contact form. Id scrapes a contact's numeric id from the list page, and later
 * requests use that id.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Tests;

public class ContatoTests
{
    /// <summary>
    /// Loads the form first, because Post reads the fields and action from the last page. The
    /// e-mail is derived from the name. A street is sent only when a city is given, so the defaults
    /// create a contact with no address in category "3". Returns the HTML of the page after
    /// posting.
    /// </summary>
    internal static async Task<string> Criar(Navegador nav, string nome, string categoria = "3", string cidade = "", string estado = "")
    {
        await nav.Get("CadastrarContato.aspx");
        return await nav.Post("btnCadastrar", ("txtNome", nome), ("txtEmail", nome.ToLower() + "@mail.br"), ("txtTelefone", "1199"),
            ("txtCategoria", categoria), ("txtLogradouro", cidade == "" ? "" : "Rua A"), ("txtCidade", cidade), ("txtEstado", estado));
    }

    /// <summary>
    /// Finds the name, then lazily the first details link after it. When nothing matches,
    /// Groups[1].Value is an empty string.
    /// </summary>
    static string Id(string html, string nome) => Regex.Match(html, nome + @"[\s\S]*?DetalhesContato\.aspx\?id=(\d+)").Groups[1].Value;

    [Fact]
    public async Task CadastrarComESemEnderecoERecusaSemCategoria()
    {
        var nav = await Navegador.NovoUsuario();
        Assert.Contains("Cadastrado com sucesso", await Criar(nav, "Carla", "1", "Recife", "PE"));
        Assert.Contains("Cadastrado com sucesso", await Criar(nav, "Davi"));
        // Posting the placeholder text as the category means no category was chosen. The contact
        // must be refused with an alert and must not reach the list.
        var semCategoria = await Criar(nav, "Edu", "Escolha uma Categoria");
        Assert.Contains("alert-danger", semCategoria);
        Assert.DoesNotContain("Cadastrado com sucesso", semCategoria);
        var lista = await nav.Get("ListarContatos.aspx");
        Assert.Contains("Carla", lista);
        Assert.Contains("Davi", lista);
        Assert.DoesNotContain("Edu", lista);
        Assert.Contains("Trabalho", lista);
    }

    [Fact]
    public async Task ListaSoOsContatosDoUsuario()
    {
        // Two separate users with separate cookies. Each one's list must hold only the contacts
        // that user created.
        var outro = await Navegador.NovoUsuario();
        await Criar(outro, "Alheio");
        var nav = await Navegador.NovoUsuario();
        await Criar(nav, "Meu");
        var lista = await nav.Get("ListarContatos.aspx");
        Assert.Contains("Meu", lista);
        Assert.DoesNotContain("Alheio", lista);
    }

    [Fact]
    public async Task DetalhesEditaEAcrescentaEndereco()
    {
        var nav = await Navegador.NovoUsuario();
        await Criar(nav, "Fabio");
        var id = Id(await nav.Get("ListarContatos.aspx"), "Fabio");
        var detalhes = await nav.Get("DetalhesContato.aspx?id=" + id);
        Assert.Contains("value=\"Fabio\"", detalhes);
        // The category select must show "3", the value Criar sent by default.
        Assert.Matches(@"selected=""selected"" value=""3""", detalhes);
        // This posts from the details page just fetched, so fields not listed keep the values
        // Campos read from it. Only the name, category and address change.
        Assert.Contains("Atualizado com sucesso", await nav.Post("btnCadastrar", ("txtNome", "Fabio Lima"), ("txtCategoria", "2"), ("txtLogradouro", "Rua B"), ("txtCidade", "Natal"), ("txtEstado", "RN")));
        // This form comes from the page returned by the first update. Changing only the city must
        // leave the new name, street and category saved, which the checks below confirm.
        Assert.Contains("Atualizado com sucesso", await nav.Post("btnCadastrar", ("txtCidade", "Mossoro")));
        detalhes = await nav.Get("DetalhesContato.aspx?id=" + id);
        Assert.Contains("value=\"Fabio Lima\"", detalhes);
        Assert.Contains("value=\"Mossoro\"", detalhes);
        Assert.Contains("value=\"Rua B\"", detalhes);
        Assert.Matches(@"selected=""selected"" value=""2""", detalhes);
    }

    [Fact]
    public async Task ExcluiSoOProprioContato()
    {
        var outro = await Navegador.NovoUsuario();
        await Criar(outro, "Gilda", "1", "Belem", "PA");
        var idAlheio = Id(await outro.Get("ListarContatos.aspx"), "Gilda");
        var nav = await Navegador.NovoUsuario();
        await Criar(nav, "Heitor", "1", "Belem", "PA");
        var id = Id(await nav.Get("ListarContatos.aspx"), "Heitor");

        // Deleting another user's contact by id must leave it in place, as the owner's list shows.
        await nav.Get("ExcluirContato.aspx?id=" + idAlheio);
        Assert.Contains("Gilda", await outro.Get("ListarContatos.aspx"));
        await nav.Get("ExcluirContato.aspx?id=" + id);
        // HttpClient follows the redirect, so Url is the list page reached after deleting.
        Assert.EndsWith("ListarContatos.aspx", nav.Url.AbsolutePath);
        Assert.DoesNotContain("Heitor", nav.Html);
    }

    [Fact]
    public async Task BuscaRapidaPeloTexto()
    {
        var nav = await Navegador.NovoUsuario();
        await Criar(nav, "Iris");
        await Criar(nav, "Joao");
        await nav.Get("BuscaAvancadaContato.aspx");
        // LinkButton2 is posted through __EVENTTARGET. The lowercase "iris" must still find
        // "Iris".
        var achados = await nav.Post("LinkButton2", ("txtBuscaRapida", "iris"));
        Assert.Contains("BuscaContato.aspx", nav.Url.AbsolutePath);
        Assert.Contains("Iris", achados);
        Assert.DoesNotContain("Joao", achados);
    }

    [Fact]
    public async Task BuscaAvancadaCombinaFiltrosEIgnoraCategoriaZero()
    {
        var nav = await Navegador.NovoUsuario();
        // A random 8-character prefix makes these names unique to this run, so a search by name
        // matches only this test's contacts. The "Z" contact belongs to another user and must
        // never show.
        var marca = Guid.NewGuid().ToString("N")[..8];
        await Criar(await Navegador.NovoUsuario(), marca + "Z");
        await Criar(nav, marca + "K", "1", "Olinda", "PE");
        await Criar(nav, marca + "L", "2", "Olinda", "PE");
        await Criar(nav, marca + "M", "1", "Macapa", "AP");
        await nav.Get("BuscaAvancadaContato.aspx");
        // Category "0" must apply no category filter, so all three of this user's contacts appear.
        var todos = await nav.Post("btnCadastrar", ("txtNome", marca), ("txtCategoria", "0"));
        Assert.Contains(marca + "K", todos);
        Assert.Contains(marca + "L", todos);
        Assert.Contains(marca + "M", todos);
        Assert.DoesNotContain(marca + "Z", todos);
        // Category 1 combined with Olinda/PE leaves only K: L differs in category, and M differs
        // in city.
        var filtrados = await nav.Post("btnCadastrar", ("txtNome", marca), ("txtCategoria", "1"), ("txtCidade", "Olinda"), ("txtEstado", "PE"));
        Assert.Contains(marca + "K", filtrados);
        Assert.DoesNotContain(marca + "L", filtrados);
        Assert.DoesNotContain(marca + "M", filtrados);
    }
}
