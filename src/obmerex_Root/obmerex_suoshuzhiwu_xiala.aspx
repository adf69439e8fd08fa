<%@ Page Language="C#" Inherits="obmerex_suoshuzhiwu_xiala" %>
<%=sel_zhiwu %>
