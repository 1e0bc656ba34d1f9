/*
 * Reads every user and all their trainings once, in the constructor, through two queries on the
 * shared Global.Connection. The users query fills both Users, sorted by name, and an id map. The
 * trainings query then uses that map to attach each training to its owner, so the users query has
 * to run first.
 */
using System.Collections.Generic;

namespace TalviNor.Classes
{
    /// <summary>
    /// The users of the chosen database, each with his trainings, read once when built.
    /// </summary>
    public class ElnerioBase
    {
        public List<User> Users { get; } = new List<User>();

        public ElnerioBase()
        {
            var byId = new Dictionary<long, User>();

            using (var cmd = Global.Connection.CreateCommand())
            {
                cmd.CommandText = "SELECT Id, Name FROM Users ORDER BY Name";
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var user = new User(reader.GetString(1));
                        byId[reader.GetInt64(0)] = user;
                        Users.Add(user);
                    }
                }

                cmd.CommandText = "SELECT KSID, UserId, Name, StartTime, Distance, Duration FROM Trainings ORDER BY StartTime DESC";
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        User user;
                        // Trainings whose UserId matches no loaded user are skipped. Because the
                        // query sorts by StartTime descending, each user's list comes out newest
                        // first.
                        if (byId.TryGetValue(reader.GetInt64(1), out user))
                        {
                            user.Trainings.Add(new Training(reader.GetString(0), reader.GetString(2),
                                reader.GetString(3), reader.GetDouble(4), reader.GetInt32(5)));
                        }
                    }
                }
            }
        }
    }
}
