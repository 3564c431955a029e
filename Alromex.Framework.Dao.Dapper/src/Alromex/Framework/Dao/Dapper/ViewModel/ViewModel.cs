namespace Alromex.Framework.Dao.Dapper.ViewModel
{
}
