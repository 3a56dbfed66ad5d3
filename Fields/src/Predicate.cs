/*
 * Marks a method as a field predicate for FieldsManager; its description is discarded.
 */
using System;


namespace Fields
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public class Predicate : System.Attribute
    {
        public Predicate(string Description)
        {
        }
    }
}
