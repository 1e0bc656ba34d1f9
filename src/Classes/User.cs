/*
 * Holds a user's name and the trainings ElnerioBase attaches to it; ToString returns the name for
 * display in lists.
 */
using System.Collections.Generic;

namespace TalviNor.Classes
{
    public class User
    {
        public string Name { get; }

        public List<Training> Trainings { get; } = new List<Training>();

        public User(string name)
        {
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
