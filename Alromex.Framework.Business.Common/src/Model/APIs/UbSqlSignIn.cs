/*
 * Sign-in body that carries ubsql with the user id and password.
 */
namespace Alromex.Framework.Business.Common.Model.APIs
{
    public class UbSqlSignIn
    {
        public string ubsql { get; set; }
        public string uId { get; set; }
        public string uPassword { get; set; }
    }
}
