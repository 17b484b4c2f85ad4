// Stand-in for an Entity Framework 6 provider for SQLite: it writes the SQL for the queries and
// inserts that ChinookEntities makes and hands it to Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;
using Mono.Data.Sqlite;

namespace ChinookDataPortal
{
    public class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        private const string Manifest =
            "<ProviderManifest Namespace='SQLite' xmlns='http://schemas.microsoft.com/ado/2006/04/edm/providermanifest'><Types>" +
            "<Type Name='int' PrimitiveTypeKind='Int32' />" +
            "<Type Name='nvarchar' PrimitiveTypeKind='String'><FacetDescriptions>" +
            "<MaxLength Minimum='1' Maximum='4000' DefaultValue='4000' Constant='false' />" +
            "<Unicode DefaultValue='true' Constant='true' />" +
            "<FixedLength DefaultValue='false' Constant='true' />" +
            "</FacetDescriptions></Type></Types></ProviderManifest>";

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "3";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new SqliteProviderManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            SqliteCommand command = new SqliteCommand();
            foreach (KeyValuePair<string, TypeUsage> parameter in commandTree.Parameters)
            {
                command.Parameters.Add(new SqliteParameter(parameter.Key));
            }
            DbQueryCommandTree query = commandTree as DbQueryCommandTree;
            DbInsertCommandTree insert = commandTree as DbInsertCommandTree;
            if (query != null)
            {
                command.CommandText = this.Sql(query.Query, command);
            }
            else if (insert != null)
            {
                List<DbSetClause> clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
                command.CommandText = "INSERT INTO " + this.Sql(insert.Target.Expression, command) +
                    " (" + string.Join(", ", clauses.Select(clause => "\"" + ((DbPropertyExpression)clause.Property).Property.Name + "\"")) +
                    ") VALUES (" + string.Join(", ", clauses.Select(clause => this.Sql(clause.Value, command))) + ")";
            }
            else
            {
                // Only query and insert trees become SQL here; update, delete and function trees
                // throw NotSupportedException, unlike a complete EF6 provider, which must write
                // all of them.
                throw new NotSupportedException(commandTree.CommandTreeKind.ToString());
            }
            return this.CreateCommandDefinition(command);
        }

        private string From(DbExpressionBinding input, SqliteCommand command)
        {
            return " FROM (" + this.Sql(input.Expression, command) + ") AS \"" + input.VariableName + "\"";
        }

        private string Sql(DbExpression expression, SqliteCommand command)
        {
            switch (expression.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    return "\"" + ((DbScanExpression)expression).Target.Name + "\"";
                case DbExpressionKind.Project:
                    DbProjectExpression project = (DbProjectExpression)expression;
                    DbNewInstanceExpression row = (DbNewInstanceExpression)project.Projection;
                    RowType columns = (RowType)row.ResultType.EdmType;
                    return "SELECT " + string.Join(", ", row.Arguments.Select((argument, i) => this.Sql(argument, command) + " AS \"" + columns.Properties[i].Name + "\"")) +
                        this.From(project.Input, command);
                case DbExpressionKind.Filter:
                    DbFilterExpression filter = (DbFilterExpression)expression;
                    return "SELECT *" + this.From(filter.Input, command) + " WHERE " + this.Sql(filter.Predicate, command);
                case DbExpressionKind.Sort:
                    DbSortExpression sort = (DbSortExpression)expression;
                    return "SELECT *" + this.From(sort.Input, command) + " ORDER BY " +
                        string.Join(", ", sort.SortOrder.Select(key => this.Sql(key.Expression, command) + (key.Ascending ? "" : " DESC")));
                case DbExpressionKind.Property:
                    DbPropertyExpression property = (DbPropertyExpression)expression;
                    return this.Sql(property.Instance, command) + ".\"" + property.Property.Name + "\"";
                case DbExpressionKind.VariableReference:
                    return "\"" + ((DbVariableReferenceExpression)expression).VariableName + "\"";
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)expression).ParameterName;
                case DbExpressionKind.Constant:
                    string name = "@c" + command.Parameters.Count;
                    command.Parameters.AddWithValue(name, ((DbConstantExpression)expression).Value);
                    return name;
                case DbExpressionKind.Equals:
                    DbComparisonExpression equals = (DbComparisonExpression)expression;
                    return this.Sql(equals.Left, command) + " = " + this.Sql(equals.Right, command);
                case DbExpressionKind.Function:
                    DbFunctionExpression function = (DbFunctionExpression)expression;
                    List<string> arguments = function.Arguments.Select(argument => this.Sql(argument, command)).ToList();
                    if (function.Function.Name == "ToLower")
                    {
                        return "lower(" + arguments[0] + ")";
                    }
                    if (function.Function.Name == "IndexOf")
                    {
                        return "instr(" + arguments[1] + ", " + arguments[0] + ")";
                    }
                    // Of the canonical functions only ToLower and IndexOf are translated, and any
                    // other function throws, where a complete provider maps the whole canonical
                    // set.
                    throw new NotSupportedException(function.Function.Name);
                default:
                    throw new NotSupportedException(expression.ExpressionKind.ToString());
            }
        }

        private class SqliteProviderManifest : DbXmlEnabledProviderManifest
        {
            public SqliteProviderManifest() : base(XmlReader.Create(new StringReader(Manifest)))
            {
            }

            public override TypeUsage GetEdmType(TypeUsage storeType)
            {
                return TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind));
            }

            public override TypeUsage GetStoreType(TypeUsage edmType)
            {
                // Mapping a conceptual type to a store type always throws here, while a complete
                // provider returns the matching store type.
                throw new NotSupportedException();
            }

            protected override XmlReader GetDbInformation(string informationType)
            {
                // Every informationType gives null here, while a complete provider returns readers
                // for its store schema definition and mapping.
                return null;
            }
        }
    }
}
