<%@ Page Language="C#" MasterPageFile="~/Layout/TemplateBusca.Master" AutoEventWireup="true" CodeBehind="BuscarTarefa.aspx.cs" Inherits="Site.BuscarTarefa" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Tarefas encontradas</h2>
    <asp:GridView ID="gridListaTarefa" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:BoundField DataField="Titulo" HeaderText="Título" />
            <asp:BoundField DataField="Descricao" HeaderText="Descrição" />
            <asp:BoundField DataField="Data" HeaderText="Data" DataFormatString="{0:dd/MM/yyyy HH:mm}" />
            <asp:BoundField DataField="Prioridade" HeaderText="Prioridade" />
            <asp:HyperLinkField Text="Detalhes" DataNavigateUrlFields="IdTarefa" DataNavigateUrlFormatString="DetalhesTarefa.aspx?id={0}" />
            <asp:HyperLinkField Text="Excluir" DataNavigateUrlFields="IdTarefa" DataNavigateUrlFormatString="ExcluirTarefa.aspx?id={0}" />
        </Columns>
    </asp:GridView>
</asp:Content>
