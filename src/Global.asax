<%@ Application Inherits="MvcApplication2.MvcApplication" %>
