<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExcluirContato.aspx.cs" Inherits="Site.ExcluirContato" %>
