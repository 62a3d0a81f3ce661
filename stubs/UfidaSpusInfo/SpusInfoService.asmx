<%@ WebService Language="C#" Class="UfidaSpusInfo.SpusInfoService" %>
