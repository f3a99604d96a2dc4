// ASP.global_asax：原 Global.asax 生成的应用程序类，页面的 ApplicationInstance 属性转换到此类型
namespace ASP
{
    public class global_asax : System.Web.HttpApplication
    {
    }
}
