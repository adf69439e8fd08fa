<%@ Page Language="C#" Inherits="obmerex_upd_suoshuzhiwu_xiala" %>
<%=sel_zhiwu %>
