/*
 * Reads the openid, client code and out-order id from the query string through the word filter,
 * ends the response with an alert if any of them is missing, and otherwise copies them into hidden
 * form inputs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class MIS_new_drp_weixin_out_order_submit_success : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl go_back;
    protected System.Web.UI.HtmlControls.HtmlGenericControl submit_button;
    protected System.Web.UI.HtmlControls.HtmlInputHidden outOrderId;
    protected System.Web.UI.HtmlControls.HtmlInputHidden nowOpenid;
    protected System.Web.UI.HtmlControls.HtmlInputHidden clientCode;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected string now_openid = "";
    protected string client_code = "";
    protected string ModalContent = "";
    protected string out_order_id = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        FilterWordNameSpace.FilterWord fWord = new FilterWordNameSpace.FilterWord();
        now_openid = fWord.GetFilterWord(Request.QueryString["now_openid"]);
        client_code = fWord.GetFilterWord(Request.QueryString["client_code"]);
        out_order_id = fWord.GetFilterWord(Request.QueryString["out_order_id"]);
        // Appending "CS" and comparing with "CS" is true when a value is null or empty, since null
        // + "CS" is "CS". For example, a missing client_code makes the whole check true.
        if (now_openid + "CS" == "CS" || client_code + "CS" == "CS" || out_order_id + "CS" == "CS")
        {
            HtmEndNameSpace.HtmEnd htmEnd = new HtmEndNameSpace.HtmEnd();
            htmEnd.GetAlert("openId||clientCode参数认证错误，请退出重试！");
            // The response is ended here, so the hidden inputs below are never filled for a bad
            // request.
            Response.End();
            return;
        }
        // This is reached only when all three values are non-empty.
        outOrderId.Value = out_order_id;
        nowOpenid.Value = now_openid;
        clientCode.Value = client_code;
    }
}
