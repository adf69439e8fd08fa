<%@ Page Language="C#" Inherits="obmerex_del_zhiwei_zhiweiming" %>
<%=sel_zhiweiming %>
