/*
 * Pairs an array of SQL statement strings with an array of SqlParameter objects.
 */
using System.Data.SqlClient;

namespace EposServer.Biz
{
    /// <summary>
    ///     Sql语句list
    /// </summary>
    public struct SqlList
    {
        public string[] SqlArr { get;set; }

        public SqlParameter[] Spar { get;set; }
    }
}
