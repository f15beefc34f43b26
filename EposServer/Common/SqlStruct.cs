using System.Collections.Generic;
using System.Data.SqlClient;

namespace EposServer.Common
{
    /// <summary>
    ///     One statement of a transaction with its parameters (Sp may be null)
    /// </summary>
    public struct SqlStruct
    {
        public string SqlText { get; set; }

        public List<SqlParameter> Sp { get; set; }
    }
}
