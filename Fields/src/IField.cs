using System.Linq;
using System.Xml.Schema;
using System.Xml;

namespace Fields
{
    /// <summary>
    /// Something that a user can use to build composite rows from 
    /// when all rows are the same size.
    /// </summary>
    public interface IField 
    {
        /// <summary>
        /// Indicates whether the IField has enough values to return a complete XML Node in 
        /// its current state.
        /// </summary>
        bool isValid();

        /// <summary>
        /// The XMLSchema that defines the type of this field. Note: this schema should not be
        /// used to validate the document because the constraints will be violated when it is 
        /// in construction
        /// </summary>
        XmlSchemaComplexType TypeSchema { get; }

        /// <summary>
        /// Gets/Sets the data in the field. 
        /// </summary>
        /// 
        XmlNode Value { get; set; }

        /// <summary>
        /// A list of the properties of Style that the Field would like to control.
        /// </summary>
        string StyleProperties { get; }
    }
}
