/*
 * Drives the agenda's Web Forms pages as a browser would. One HttpClient with a cookie container
 * keeps the signed-in session. Guardar keeps the last response, its final URL and its HTML. Post
 * rebuilds that page's form from the stored HTML (Campos), overlays the given fields, and marks
 * the button or link that was pressed. It then posts to the form's action, resolved against the
 * current URL. A page must be fetched with Get before Post, because Post reads only what the last
 * request left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Tests;

// A browser for the agenda's Web Forms pages: keeps the cookies and the last page, and posts
// its form back with the hidden fields, as a browser does.
public class Navegador
{
    /// <summary>
    /// AGENDA_URL sets the site under test; otherwise a local server on port 8080 is used.
    /// </summary>
    public static readonly string Site = Environment.GetEnvironmentVariable("AGENDA_URL") ?? "http://127.0.0.1:8080/";

    /// <summary>
    /// The cookie container carries the sign-in cookie from NovoUsuario into every later request.
    /// </summary>
    readonly HttpClient http = new(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Site) };
    public string Html { get; private set; } = "";
    public Uri Url { get; private set; }
    public HttpResponseMessage Resposta { get; private set; }

    public async Task<string> Get(string caminho)
    {
        return await Guardar(await http.GetAsync(caminho));
    }

    // Posts the page's form with the fields given by control ID; "botao" is a submit button's ID
    // or a link button's ID (sent as __EVENTTARGET).
    public async Task<string> Post(string botao, params (string id, string valor)[] campos)
    {
        var form = Campos();
        // Nome maps a short control ID to the full posted name. For example, "ctl00$Main$txtNome"
        // matches "txtNome". A field the page lacks throws.
        foreach (var (id, valor) in campos) form[Nome(form.Keys, id)] = valor;
        // Link buttons post through __doPostBack('target', ...), with the quote sometimes
        // HTML-encoded as &#39;. If one ends with botao, it becomes __EVENTTARGET. Otherwise the
        // matching submit button's name is sent, because a browser posts only the button that was
        // clicked.
        var link = Regex.Matches(Html, @"__doPostBack\((?:'|&#39;)([^'&]+)").Select(m => m.Groups[1].Value).FirstOrDefault(n => Fim(n, botao));
        if (link != null) form["__EVENTTARGET"] = link;
        else form[Nome(Regex.Matches(Html, @"<input[^>]*type=""submit""[^>]*name=""([^""]+)""").Select(m => m.Groups[1].Value), botao)] = "x";
        // The action is HTML-decoded (for example &amp;) and resolved against Url, so relative
        // actions work.
        var acao = WebUtility.HtmlDecode(Regex.Match(Html, @"<form[^>]*action=""([^""]*)""").Groups[1].Value);
        return await Guardar(await http.PostAsync(new Uri(Url, acao), new FormUrlEncodedContent(form)));
    }

    async Task<string> Guardar(HttpResponseMessage resposta)
    {
        Resposta = resposta;
        // After redirects, RequestMessage.RequestUri is the final address, which the next relative
        // post resolves against.
        Url = resposta.RequestMessage.RequestUri;
        Html = await resposta.Content.ReadAsStringAsync();
        return Html;
    }

    /// <summary>
    /// Web Forms prefixes names with their containers joined by "$", so a field matches its exact
    /// ID or any name ending in "$" plus that ID.
    /// </summary>
    static bool Fim(string nome, string id) => nome == id || nome.EndsWith("$" + id);

    static string Nome(IEnumerable<string> nomes, string id) => nomes.FirstOrDefault(n => Fim(n, id)) ?? throw new Exception("no field " + id);

    static string Atributo(string tag, string nome) => WebUtility.HtmlDecode(Regex.Match(tag, nome + @"=""([^""]*)""").Groups[1].Value);

    // The fields a browser would post: enabled inputs (not buttons), text areas, and each select's chosen option.
    public Dictionary<string, string> Campos()
    {
        var form = new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["__EVENTARGUMENT"] = "" };
        foreach (Match m in Regex.Matches(Html, @"<input[^>]*>"))
        {
            var tag = m.Value;
            // Disabled inputs, buttons and nameless inputs are skipped, because a browser doesn't
            // post them.
            if (tag.Contains("disabled") || Regex.IsMatch(tag, @"type=""(submit|button)""") || !tag.Contains("name=")) continue;
            form[Atributo(tag, "name")] = Atributo(tag, "value");
        }
        foreach (Match m in Regex.Matches(Html, @"<textarea([^>]*)>(.*?)</textarea>", RegexOptions.Singleline))
            if (!m.Groups[1].Value.Contains("disabled")) form[Atributo(m.Groups[1].Value, "name")] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
        foreach (Match m in Regex.Matches(Html, @"<select([^>]*)>(.*?)</select>", RegexOptions.Singleline))
        {
            if (m.Groups[1].Value.Contains("disabled")) continue;
            var opcoes = Regex.Matches(m.Groups[2].Value, @"<option[^>]*>").Select(o => o.Value).ToList();
            // When no option is marked selected, a browser posts the first one.
            var escolhida = opcoes.FirstOrDefault(o => o.Contains("selected")) ?? opcoes.FirstOrDefault();
            if (escolhida != null) form[Atributo(m.Groups[1].Value, "name")] = Atributo(escolhida, "value");
        }
        return form;
    }

    // A new user, signed up and signed in.
    public static async Task<Navegador> NovoUsuario()
    {
        var nav = new Navegador();
        // A fresh GUID e-mail keeps sign-up from colliding with any existing user.
        var email = Guid.NewGuid().ToString("N") + "@teste.br";
        await nav.Get("CadastrarUsuario.aspx");
        // Sign up on CadastrarUsuario, then sign in on Default with the same credentials. The
        // cookies keep the session for later calls.
        await nav.Post("Button1", ("txtNome", "Teste"), ("txtEmail", email), ("txtSenha", "segredo"));
        await nav.Get("Default.aspx");
        await nav.Post("Button1", ("txtEmail", email), ("txtSenha", "segredo"));
        return nav;
    }
}
