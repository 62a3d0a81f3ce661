/*
 * Client for a SOAP web service, built on SoapHttpClientProtocol and reached at the URL given to
 * the constructor. Each remote operation has a blocking method plus a Begin/End pair for
 * asynchronous calls. Each one sends a document/literal, wrapped message in the UFIDA namespace
 * and returns a single string. The SOAP metadata comes from the attribute on the blocking method,
 * and the Begin method finds it again by the operation name.
 */
using System;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Diagnostics;

/// <summary>
/// Stops the debugger from stepping into these wrappers and keeps the designer from opening the
/// class as a component surface.
/// </summary>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="SpusInfoServiceSoap", Namespace="UFIDA")]
public class SolroVanWebServiceProxy : System.Web.Services.Protocols.SoapHttpClientProtocol {
    /// <summary>
    /// Sets only the endpoint; timeouts, credentials and proxy settings stay at the base-class
    /// defaults.
    /// </summary>
    public SolroVanWebServiceProxy(string url) {
        this.Url = url;
    }

    /// <summary>
    /// The first argument is sent as the SOAPAction header. Wrapped makes the request body an
    /// element named after the operation, holding one child element per parameter.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("UFIDA/Test", RequestNamespace="UFIDA", ResponseNamespace="UFIDA", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string Test() {
        // Invoke finds this operation's metadata by the string name, so the string must match the
        // name of the method that carries the attribute.
        object[] results = this.Invoke("Test", new object[0]);
        // Element 0 of the result array holds the return value; the cast throws if it is not a
        // string.
        return ((string)(results[0]));
    }

    /// <summary>
    /// Starts the same operation without blocking; the returned IAsyncResult must be passed to
    /// EndTest to get the result.
    /// </summary>
    public System.IAsyncResult BeginTest(System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("Test", new object[0], callback, asyncState);
    }

    public string EndTest(System.IAsyncResult asyncResult) {
        // EndInvoke waits for completion if needed and rethrows any SOAP fault or transport error
        // from the call.
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("UFIDA/GetUssList", RequestNamespace="UFIDA", ResponseNamespace="UFIDA", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string GetUssList() {
        object[] results = this.Invoke("GetUssList", new object[0]);
        return ((string)(results[0]));
    }

    public System.IAsyncResult BeginGetUssList(System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetUssList", new object[0], callback, asyncState);
    }

    public string EndGetUssList(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("UFIDA/GetSupsInfo", RequestNamespace="UFIDA", ResponseNamespace="UFIDA", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string GetSupsInfo(string queryXml) {
        // The single parameter travels as a child element named queryXml inside the wrapper
        // element.
        object[] results = this.Invoke("GetSupsInfo", new object[] {
                    queryXml});
        return ((string)(results[0]));
    }

    public System.IAsyncResult BeginGetSupsInfo(string queryXml, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetSupsInfo", new object[] {
                    queryXml}, callback, asyncState);
    }

    public string EndGetSupsInfo(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("UFIDA/GetSettingInfo", RequestNamespace="UFIDA", ResponseNamespace="UFIDA", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string GetSettingInfo(string strKey) {
        // strKey is sent as a child element of that name, and the reply string is returned
        // unparsed.
        object[] results = this.Invoke("GetSettingInfo", new object[] {
                    strKey});
        return ((string)(results[0]));
    }

    public System.IAsyncResult BeginGetSettingInfo(string strKey, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetSettingInfo", new object[] {
                    strKey}, callback, asyncState);
    }

    public string EndGetSettingInfo(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("UFIDA/GetRequiredXMLRomote", RequestNamespace="UFIDA", ResponseNamespace="UFIDA", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string GetRequiredXMLRomote(string xmlClient) {
        // xmlClient is passed as a string, so any XML it holds is escaped as text rather than
        // embedded as markup.
        object[] results = this.Invoke("GetRequiredXMLRomote", new object[] {
                    xmlClient});
        return ((string)(results[0]));
    }

    public System.IAsyncResult BeginGetRequiredXMLRomote(string xmlClient, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetRequiredXMLRomote", new object[] {
                    xmlClient}, callback, asyncState);
    }

    public string EndGetRequiredXMLRomote(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }

}
