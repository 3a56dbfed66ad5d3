/*
 * Marks a method as a field operation for FieldsManager; its description is discarded.
 */
using System;

namespace Fields
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public class Operation : System.Attribute
    {
        public Operation(string Description)
        {
        }
    }
}
