/*
 * Marks a method as a field constraint for FieldsManager; its description is discarded.
 */
using System;

namespace Fields
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public class Constraint : System.Attribute
    {
        public Constraint(string Description)
        {
        }
    }
}
