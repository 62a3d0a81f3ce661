<%@ WebService Language="C#" Class="U8ReadDogService.ReadDogService" %>
