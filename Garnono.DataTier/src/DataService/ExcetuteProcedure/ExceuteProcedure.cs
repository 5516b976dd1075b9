/*
 * Runs a named stored procedure by building an "exec" command text and a matching list of
 * SqlParameter objects from an optional dictionary. Both methods build the text the same way: each
 * dictionary key becomes a "name=name" pair plus a parameter of that name. Keys must therefore
 * carry the SQL name with its "@". Execute fills and returns a DataTable and lets every failure
 * propagate. ExecuteNonQuery catches every exception and reports success or failure as a Tuple
 * instead. The repositories in this layer each create one instance and call these two methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Garnono.DataTier.DataService.ExcetuteProcedure
{
    public  class ExceuteProcedure
    {
        /// <summary>
        /// Any failure, including a bad procedure name or a bad parameter, is passed on to the
        /// caller, so an error is never mistaken for no rows.
        /// </summary>
        public DataTable Execute(string procName, Dictionary<string, object> param = null)
        {
            try
            {
                // The connection is disposed when the block ends, which is after Fill has read all
                // rows into the table.
                using (var connection = new Connection(""))
                {

                    // Example: {"@Id": 5, "@NoteText": null, "@CountOutput": 0} gives "exec Proc
                    // @Id=@Id, @Note=@Note, @Count=@Count output". Every pair is named, so the
                    // order in which the dictionary is enumerated does not matter to the call.
                    var commandText = "exec " + procName;
                    var parameters = new List<SqlParameter>();
                    if (param != null)
                        foreach (var keyValue in param)
                        {
                            // Contains, not EndsWith, is used, and Replace removes every
                            // occurrence. This test runs before the "Text" test, so a key holding
                            // both words is treated as an output parameter.
                            if (keyValue.Key.Contains("Output"))
                            {
                                var name = keyValue.Key.Replace("Output", "");
                                commandText = commandText + (" " + name + "=" + name + " output,");
                                // A null value is sent as DBNull. The value the procedure writes
                                // back stays in this SqlParameter, and nothing here copies it back
                                // into the dictionary.
                                parameters.Add(new SqlParameter(name, keyValue.Value ?? DBNull.Value) { Direction = ParameterDirection.InputOutput });
                            }
                            else if (keyValue.Key.Contains("Text"))
                            {
                                var name = keyValue.Key.Replace("Text", "");
                                commandText = commandText + (" " + name + "=" + name + ",");
                                // A "Text" key always sends a string: the value's ToString(), or
                                // an empty string rather than DBNull when the value is null.
                                parameters.Add(new SqlParameter(name, keyValue.Value?.ToString() ?? ""));
                            }
                            else
                            {
                                commandText = commandText + (" " + keyValue.Key + "=" + keyValue.Key + ",");
                                parameters.Add(new SqlParameter(keyValue.Key, keyValue.Value ?? DBNull.Value));
                            }
                        }
                    // Removes the comma left by the last pair. With no parameters the text stays
                    // "exec Name", so nothing is cut.
                    if (param != null && param.Count > 0)
                        commandText = commandText.Substring(0, commandText.Length - 1);

                    var command = connection.GetCommand(commandText);
                    // Only parameter names are concatenated into the text; the values travel as
                    // SqlParameter values.
                    command.Parameters.AddRange(parameters.ToArray());
                    SqlDataAdapter fs = new SqlDataAdapter(command);
                    var dt = new DataTable();

                    fs.Fill(dt);
                    return dt;



                }


            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the same command text as Execute but runs it without reading rows. It returns
        /// (true, "Success") when the call completes. Any exception, including one from opening the
        /// connection, becomes (false, text).
        /// </summary>
        public Tuple<bool, string> ExecuteNonQuery(string procName, Dictionary<string, object> param = null)
        {
            try
            {
                using (var connection = new Connection(""))
                {

                    var commandText = "exec " + procName;
                    var parameters = new List<SqlParameter>();
                    if (param != null)
                        foreach (var keyValue in param)
                        {
                            if (keyValue.Key.Contains("Output"))
                            {
                                var name = keyValue.Key.Replace("Output", "");
                                commandText = commandText + (" " + name + "=" + name + " output,");
                                parameters.Add(new SqlParameter(name, keyValue.Value ?? DBNull.Value) { Direction = ParameterDirection.InputOutput });
                            }
                            else if (keyValue.Key.Contains("Text"))
                            {
                                var name = keyValue.Key.Replace("Text", "");
                                commandText = commandText + (" " + name + "=" + name + ",");
                                parameters.Add(new SqlParameter(name, keyValue.Value?.ToString() ?? ""));
                            }
                            else
                            {
                                commandText = commandText + (" " + keyValue.Key + "=" + keyValue.Key + ",");
                                parameters.Add(new SqlParameter(keyValue.Key, keyValue.Value ?? DBNull.Value));
                            }
                        }
                    if (param != null && param.Count > 0)
                        commandText = commandText.Substring(0, commandText.Length - 1);
                    var command = connection.GetCommand(commandText);
                    command.Parameters.AddRange(parameters.ToArray());
                    command.ExecuteNonQuery();
                  

                    return new Tuple<bool, string>(true, "Success");



                }


            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type and stack trace. The repositories put
                // this whole text into the Exception they throw.
                return new Tuple<bool, string>(false, ex.ToString());
            }

        }


    }
}
