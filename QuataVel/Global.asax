<%@ Application Language="C#" Inherits="QuataVel.WebApiApplication" %>
