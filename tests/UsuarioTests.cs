/*
 * Covers user sign-up and sign-in with a plain Navegador. Each test uses a freshly generated
 * email, so sign-up starts from an unused address.
 */
using System;
using System.Threading.Tasks;
using Xunit;

namespace Tests;

public class UsuarioTests
{
    [Fact]
    public async Task CadastroRecusaEmailRepetido()
    {
        var nav = new Navegador();
        var email = Guid.NewGuid().ToString("N") + "@teste.br";
        await nav.Get("CadastrarUsuario.aspx");
        Assert.Contains("Usuario cadastrado com sucesso!", await nav.Post("Button1", ("txtNome", "Ana"), ("txtEmail", email), ("txtSenha", "s1")));
        // A second sign-up with the same email is refused even though the name and password
        // differ.
        Assert.Contains("Usuário já existente !", await nav.Post("Button1", ("txtNome", "Outra"), ("txtEmail", email), ("txtSenha", "s2")));
    }

    [Fact]
    public async Task EntrarMostraProximasTarefasESenhaErradaERecusada()
    {
        var nav = new Navegador();
        var email = Guid.NewGuid().ToString("N") + "@teste.br";
        await nav.Get("CadastrarUsuario.aspx");
        await nav.Post("Button1", ("txtNome", "Bia"), ("txtEmail", email), ("txtSenha", "certa"));
        await nav.Get("Default.aspx");
        // The wrong password is tried first, then the right one on the same session, which must
        // show the upcoming tasks.
        Assert.Contains("Email e/ou senha inválida.", await nav.Post("Button1", ("txtEmail", email), ("txtSenha", "errada")));
        Assert.Contains("Próximas tarefas", await nav.Post("Button1", ("txtEmail", email), ("txtSenha", "certa")));
    }
}
