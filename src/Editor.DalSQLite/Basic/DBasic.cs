using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Reflection;
using System.Text;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.DalSQLite.Basic
{
    /// <summary>
    /// 各表 D* 类的公共基类：条件、替换、更新、删除命令与参数绑定。
    /// 表名按 D* 与 JW_* 的命名对应关系得出（DGuides 对应 JW_Guides）；所有值都以参数绑定。
    /// </summary>
    public class DBasic : IBasic
    {
        /// <summary>
        /// 本类对应的表名
        /// </summary>
        public virtual string TableName
        {
            // Drops the first character of the runtime class name; for example, DPlan gives
            // JW_Plan. Subclasses may override this.
            get { return "JW_" + GetType().Name.Substring(1); }
        }

        #region 条件

        /// <summary>
        /// 等于条件，参数名为 @列名
        /// </summary>
        public SqlWhere GetWhereEqual(ESqlConnectionSign aSign, string aColumn, object aValue)
        {
            // For column PlanUUID and value x, this yields the text PlanUUID=@PlanUUID, one
            // parameter @PlanUUID and the value x. Binding happens later, in AppendWheres.
            return new SqlWhere
            {
                Sign = aSign,
                Text = aColumn + "=@" + aColumn,
                ParameterNames = new[] { "@" + aColumn },
                Values = new[] { aValue }
            };
        }

        /// <summary>
        /// 区间条件（含两端），参数名为 @列名_Start 与 @列名_End
        /// </summary>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aSign, string aColumn, object aStart, object aEnd)
        {
            // For column Date, the text is Date BETWEEN @Date_Start AND @Date_End, with the two
            // values in that order.
            return new SqlWhere
            {
                Sign = aSign,
                Text = aColumn + " BETWEEN @" + aColumn + "_Start AND @" + aColumn + "_End",
                ParameterNames = new[] { "@" + aColumn + "_Start", "@" + aColumn + "_End" },
                Values = new[] { aStart, aEnd }
            };
        }

        /// <summary>
        /// 拼接 WHERE 子句并把条件的值绑定到命令
        /// </summary>
        protected string AppendWheres(DbCommand aCmd, List<SqlWhere> aWheres)
        {
            // Null or empty conditions give an empty string, so the statement has no WHERE clause
            // and covers the whole table.
            if (aWheres == null || aWheres.Count == 0)
            {
                return string.Empty;
            }
            StringBuilder lSB = new StringBuilder(" WHERE ");
            for (int i = 0; i < aWheres.Count; i++)
            {
                // The first condition's Sign is ignored. Each later one joins with OR only when
                // its Sign is OR, otherwise with AND; for example, [A, B with OR] gives WHERE
                // (A=@A) OR (B=@B).
                if (i > 0)
                {
                    lSB.Append(aWheres[i].Sign == ESqlConnectionSign.OR ? " OR " : " AND ");
                }
                lSB.Append("(" + aWheres[i].Text + ")");
                // Values are bound to the command passed in, so the returned text must be used on
                // that same command.
                for (int j = 0; j < aWheres[i].ParameterNames.Length; j++)
                {
                    SetParameterByName(aCmd, aWheres[i].ParameterNames[j], aWheres[i].Values[j]);
                }
            }
            return lSB.ToString();
        }

        #endregion

        #region 命令

        /// <summary>
        /// 按表的全部列生成 REPLACE 命令，参数名为 @列名
        /// </summary>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            List<string> lColumns;
            lock (aConn)
            {
                lColumns = GetColumns(aConn);
            }
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            // No values are bound here. For a table with columns ID, UUID and Name, the text is
            // REPLACE INTO JW_Group(ID,UUID,Name) VALUES (@ID,@UUID,@Name), and the caller fills
            // the parameters with SetParameter.
            cmd.CommandText = "REPLACE INTO " + TableName + "(" + string.Join(",", lColumns)
                + ") VALUES (@" + string.Join(",@", lColumns) + ")";
            return cmd;
        }

        /// <summary>
        /// 更新指定列的命令，列值由 SetParameter 按列名绑定
        /// </summary>
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWheres, string[] aColumns)
        {
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            List<string> lSets = new List<string>();
            foreach (string lColumn in aColumns)
            {
                lSets.Add(lColumn + "=@" + lColumn);
            }
            // Only the WHERE values are bound now. The SET values, such as @TabsName in UPDATE
            // JW_Tabs SET TabsName=@TabsName WHERE (UUID=@UUID), are bound by the caller
            // afterwards.
            cmd.CommandText = "UPDATE " + TableName + " SET " + string.Join(",", lSets) + AppendWheres(cmd, aWheres);
            return cmd;
        }

        /// <summary>
        /// 按条件删除的命令；没有条件时删除全表
        /// </summary>
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWheres)
        {
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = "DELETE FROM " + TableName + AppendWheres(cmd, aWheres);
            return cmd;
        }

        /// <summary>
        /// 推广组子项的粘贴：Copy 把旧组下的行复制到新组与新计划下（主键列由数据库重新生成），
        /// Cut 把这些行移到新组与新计划下
        /// </summary>
        public void ParentPaste(DbConnection aConn, CopyCutPasteType aType, string aOldGroupUUID, string aNewPlanUUID, long aNewPlanID, string aNewGroupUUID, long aNewGroupID)
        {
            // These four columns are the ones given the new parent values in both branches.
            string[] lParents = { "PlanID", "PlanUUID", "GroupID", "GroupUUID" };
            lock (aConn)
            {
                using (DbCommand cmd = new SQLiteCommand())
                {
                    cmd.Connection = aConn;
                    if (aType == CopyCutPasteType.Copy)
                    {
                        List<string> lColumns = new List<string>();
                        // The parent columns are removed here because they are written from
                        // parameters instead.
                        foreach (string lColumn in GetColumns(aConn, false))
                        {
                            if (Array.IndexOf(lParents, lColumn) < 0)
                            {
                                lColumns.Add(lColumn);
                            }
                        }
                        // With columns ID (integer key), Keyword and the four parents, lCopied is
                        // "Keyword," and the text becomes INSERT INTO
                        // JW_Keyword(Keyword,PlanID,PlanUUID,GroupID,GroupUUID) SELECT
                        // Keyword,@NewPlanID,@NewPlanUUID,@NewGroupID,@NewGroupUUID FROM
                        // JW_Keyword WHERE GroupUUID=@OldGroupUUID. An empty lCopied avoids a
                        // leading comma.
                        string lCopied = lColumns.Count == 0 ? string.Empty : string.Join(",", lColumns) + ",";
                        cmd.CommandText = "INSERT INTO " + TableName + "(" + lCopied + string.Join(",", lParents)
                            + ") SELECT " + lCopied + "@New" + string.Join(",@New", lParents)
                            + " FROM " + TableName + " WHERE GroupUUID=@OldGroupUUID";
                    }
                    else
                    {
                        List<string> lSets = new List<string>();
                        foreach (string lParent in lParents)
                        {
                            lSets.Add(lParent + "=@New" + lParent);
                        }
                        cmd.CommandText = "UPDATE " + TableName + " SET " + string.Join(",", lSets) + " WHERE GroupUUID=@OldGroupUUID";
                    }
                    // SetParameter adds the @ prefix, so these names match the @New... and
                    // @OldGroupUUID placeholders. All five are bound in both branches.
                    SetParameter(cmd, "NewPlanID", aNewPlanID);
                    SetParameter(cmd, "NewPlanUUID", aNewPlanUUID);
                    SetParameter(cmd, "NewGroupID", aNewGroupID);
                    SetParameter(cmd, "NewGroupUUID", aNewGroupUUID);
                    SetParameter(cmd, "OldGroupUUID", aOldGroupUUID);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 按条件查询，列按名称填入 T 的同名属性
        /// </summary>
        public List<T> GetList<T>(DbConnection aConn, List<SqlWhere> aWheres) where T : new()
        {
            List<T> lList = new List<T>();
            lock (aConn)
            {
                using (DbCommand cmd = new SQLiteCommand())
                {
                    cmd.Connection = aConn;
                    cmd.CommandText = "SELECT * FROM " + TableName + AppendWheres(cmd, aWheres);
                    using (DbDataReader lReader = cmd.ExecuteReader())
                    {
                        while (lReader.Read())
                        {
                            T lModel = new T();
                            for (int i = 0; i < lReader.FieldCount; i++)
                            {
                                // Columns are matched to public instance properties by name,
                                // ignoring case. Columns with no writable match, and NULL values,
                                // are skipped, so the property keeps its default.
                                PropertyInfo lProperty = typeof(T).GetProperty(lReader.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                                if (lProperty != null && lProperty.CanWrite && !lReader.IsDBNull(i))
                                {
                                    Type lType = Nullable.GetUnderlyingType(lProperty.PropertyType) ?? lProperty.PropertyType;
                                    object lValue = lReader.GetValue(i);
                                    // Nullable types are unwrapped first. Enums are built from the
                                    // stored integer, and other values go through
                                    // Convert.ChangeType; for example, a SQLite integer read as
                                    // long fills an int property.
                                    lProperty.SetValue(lModel, lType.IsEnum ? Enum.ToObject(lType, Convert.ToInt32(lValue)) : Convert.ChangeType(lValue, lType));
                                }
                            }
                            lList.Add(lModel);
                        }
                    }
                }
            }
            return lList;
        }

        /// <summary>
        /// 表的列名，按表定义的顺序；aWithKey 为 false 时不含整数主键列
        /// </summary>
        protected List<string> GetColumns(DbConnection aConn, bool aWithKey = true)
        {
            List<string> lColumns = new List<string>();
            // No lock is taken here. The callers in this class call it inside lock (aConn).
            using (DbCommand cmd = new SQLiteCommand())
            {
                cmd.Connection = aConn;
                cmd.CommandText = "PRAGMA table_info(" + TableName + ")";
                using (DbDataReader lReader = cmd.ExecuteReader())
                {
                    while (lReader.Read())
                    {
                        // Columns 1, 2 and 5 of table_info are the name, the declared type and the
                        // primary-key position. Skipping rows with pk > 0 and type INTEGER drops a
                        // key such as ID INTEGER PRIMARY KEY, while a TEXT key stays.
                        if (aWithKey || !(lReader.GetInt32(5) > 0 && "INTEGER".Equals(lReader.GetString(2), StringComparison.OrdinalIgnoreCase)))
                        {
                            lColumns.Add(lReader.GetString(1));
                        }
                    }
                }
            }
            return lColumns;
        }

        #endregion

        #region 参数与执行

        /// <summary>
        /// 设置 @列名 参数的值，没有该参数时添加
        /// </summary>
        public void SetParameter(DbCommand aCmd, string aColumn, object aValue)
        {
            SetParameterByName(aCmd, "@" + aColumn, aValue);
        }

        /// <summary>
        /// 以模型的公共属性（属性名即列名）设置命令中已有占位的参数
        /// </summary>
        public void SetParameter(DbCommand aCmd, object aModel)
        {
            foreach (PropertyInfo lProperty in aModel.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Only readable, non-indexer properties whose @Name occurs in the command text are
                // bound, so a model may carry properties the statement does not use.
                if (lProperty.CanRead && lProperty.GetIndexParameters().Length == 0
                    && aCmd.CommandText.IndexOf("@" + lProperty.Name, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    SetParameter(aCmd, lProperty.Name, lProperty.GetValue(aModel));
                }
            }
        }

        private static void SetParameterByName(DbCommand aCmd, string aName, object aValue)
        {
            // Null becomes DBNull, and enums are stored as their integer value.
            object lValue = aValue ?? DBNull.Value;
            if (lValue is Enum)
            {
                lValue = Convert.ToInt32(lValue);
            }
            // An existing parameter is overwritten rather than added again, which is what lets one
            // command be reused row after row.
            if (aCmd.Parameters.Contains(aName))
            {
                aCmd.Parameters[aName].Value = lValue;
            }
            else
            {
                aCmd.Parameters.Add(new SQLiteParameter(aName, lValue));
            }
        }

        /// <summary>
        /// 执行命令，返回影响的行数；同一连接上的执行依次进行
        /// </summary>
        public int ExecuteNonQuery(DbCommand aCmd)
        {
            // Locks the same connection object as GetList and ParentPaste, so statements on a
            // shared connection do not overlap.
            lock (aCmd.Connection)
            {
                return aCmd.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
