<%@ Control Language="C#" Inherits="UserControls_PopupHeader" %>
<h3 class="PopupHeader"><%= Page.Title %></h3>
