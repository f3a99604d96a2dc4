/*
 * Creates the client trace follow-up feedback page on demand. Its single static method constructs
 * a new instance of that page class and returns it typed as object, and the private constructor
 * keeps the holder class itself from being instantiated.
 */
namespace __ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Management;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    
    #line 949 "/pages/client_trace_follow_up_feedback.aspx"
    
    #line default
    #line hidden
    
    internal class FastObjectFactory_app_web_client_trace_follow_up_feedback_aspx_97403754 {
        
        
        private FastObjectFactory_app_web_client_trace_follow_up_feedback_aspx_97403754() {
        }
        
        #line 949 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Each call returns a fresh page instance, and nothing is cached or shared between calls.
        /// </summary>
        private static System.Object Create_ASP_mis_crm_client_trace_follow_up_feedback_aspx() {
            
            #line 949 "/pages/client_trace_follow_up_feedback.aspx"
            return new ASP.mis_crm_client_trace_follow_up_feedback_aspx();
            
            #line default
            #line hidden
        }
    }
}
