// Stand-in for the visual-scripting attribute Ludiq.RenamedFrom, which no package registry serves:
// it marks a type with the name that saved graphs knew it by.
using System;

namespace Ludiq
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class RenamedFromAttribute : Attribute
    {
        public RenamedFromAttribute(string previousName)
        {
            this.previousName = previousName;
        }

        public string previousName { get; }
    }
}
