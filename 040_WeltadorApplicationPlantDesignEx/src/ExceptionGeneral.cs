/*
 * Defines the exceptions the plant design layer raises when a standard, plant, plant class, plant
 * object, design part, technical class, technical attribute or GUID is missing or cannot be found.
 * Most of them derive from ExceptionGeneral, whose protected message and inner exception fields
 * the subclass constructors fill with a fixed text or a bracketed template, and which callers read
 * back through ExceptionMessage and InnerExceptionMessage. InvalidDocumentException is the one
 * type that derives from Exception directly and passes its text to the base class instead. Where a
 * subclass has an inner exception overload, it builds the same text as the overload without it.
 */
using System;

namespace Weltador.Application.PlantDesign.Exceptions
{
    /// <summary>
    /// Every constructor here calls the parameterless Exception base, so Exception.Message keeps
    /// the framework default and Exception.InnerException stays null; a handler must cast to
    /// ExceptionGeneral and read ExceptionMessage and InnerExceptionMessage to see the text and the
    /// nested cause.
    /// </summary>
    public class ExceptionGeneral : Exception
    {        
        /// <summary>
        /// Protected so that subclass constructors can write the text after base() has run; it
        /// stays null when the empty constructor is used.
        /// </summary>
        protected string message;
        /// <summary>
        /// Separate from Exception.InnerException, which is read-only and set only through the base
        /// constructor, so the nested cause lives only in this field.
        /// </summary>
        protected Exception innerException;

        /// <summary>
        /// General exception class used to nest exceptions and report back to client.
        /// </summary>
        public ExceptionGeneral()
        {

        }

        /// <summary>
        /// General exception class used to nest exceptions and report back to client.
        /// </summary>
        /// <param name="message">Exception message</param>
        public ExceptionGeneral(string message):base()
        {
            // The argument is stored as given; a null message leaves ExceptionMessage null.
            this.message = message;
        }

        /// <summary>
        /// General exception class used to nest exceptions and report back to client.
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="inner">Inner exception</param>
        public ExceptionGeneral(string message, Exception inner):base()
        { 
            this.message = message;
            this.innerException = inner;
        }

        /// <summary>
        /// Returns the text the constructors stored, not Exception.Message.
        /// </summary>
        public string ExceptionMessage
        {
            get { return message; }
        }

        /// <summary>
        /// Despite the name, this returns the stored Exception object itself, not its message text.
        /// </summary>
        public Exception InnerExceptionMessage
        {
            get { return innerException; }
        }
    }

    public class MissingStandardException : ExceptionGeneral
    {
        public MissingStandardException(): base()
        {
             // Takes no arguments, so every instance carries the same configuration prompt.
             message =  "Standard Information Missing! Please Configure Necessary Standard Information!";
        }        
    }

    public class MissingPlantException : ExceptionGeneral
    {
        public MissingPlantException(): base()
        {
             message = "Plant Information Missing! Please Configure Necessary Plant Information!";
        }        
    }

    public class InvalidStandardException : ExceptionGeneral
    {       
        public InvalidStandardException() 
            : base()
        {

        }

        public InvalidStandardException(string standard)
            : base()
        {
            // String concatenation turns a null standard into an empty string, so null gives
            // "PlantStandard [] does not exist!".
            message = "PlantStandard [" + standard + "] does not exist!";
        }

        public InvalidStandardException(string standard, Exception inner)
            : base()
        {
            message = "PlantStandard [" + standard + "] does not exist!";
            innerException = inner;
        }
    }

    public class InvalidPlantException : ExceptionGeneral
    {
        public InvalidPlantException()
            : base()
        {

        }
        
        public InvalidPlantException(string plant)
            : base()
        {
             // The plant name is placed between brackets as given, with no trimming or checking.
             message = "Plant [" + plant + "] does not exist!";
        }

        public InvalidPlantException(string plant, Exception inner)
            : base()
        {
            message = "Plant [" + plant + "] does not exist!";
            innerException = inner;
        }
    }

    public class NotFoundInStandardException : ExceptionGeneral
    {
        public NotFoundInStandardException()
            : base()
        {

        }

        public NotFoundInStandardException(string standard, string businessObjectType, string objectName)
            : base()
        {
            // Traced with standard "S1", businessObjectType "Valve" and objectName "V-100", this
            // gives "Valve [V-100] does not exist for PlantStandard [S1]"; the sentence has no
            // closing punctuation, unlike the single-argument texts.
            this.message = businessObjectType + " [" + objectName + "] does not exist for PlantStandard [" + standard + "]";
        }

        public NotFoundInStandardException(string standard, string businessObjectType, string objectName, Exception inner)
            : base()
        {
            this.message = businessObjectType + " [" + objectName + "] does not exist for PlantStandard [" + standard + "]";
            innerException = inner;
        }
    }

    public class NotFoundInPlantException : ExceptionGeneral
    {
        public NotFoundInPlantException()
            : base()
        {

        }

        public NotFoundInPlantException(string plant, string businessObjectType, string objectName)
            : base()
        {
            // Same template as NotFoundInStandardException with "Plant" in place of
            // "PlantStandard", for example "Pump [P-1] does not exist for Plant [North]".
            this.message = businessObjectType + " [" + objectName + "] does not exist for Plant [" + plant + "]";
        }

        public NotFoundInPlantException(string plant, string businessObjectType, string objectName, Exception inner)
            : base()
        {
            this.message = businessObjectType + " [" + objectName + "] does not exist for Plant [" + plant + "]";
            innerException = inner;
        }
    }

    public class InvalidPlantClassException : ExceptionGeneral
    {
        public InvalidPlantClassException()
            : base()
        {

        }
        
        public InvalidPlantClassException(string className)
            : base()
        {
             // The one-argument form names only the class; the two-argument form below adds the
             // standard it was looked up in.
             message = "PlantClass [" + className + "] does not exist!";
        }

        public InvalidPlantClassException(string className,string standard)
            : base()
        {
            // The two string parameters are positional: className fills the first bracket and
            // standard the second, so swapping them yields a misleading message without any error.
            message = "PlantClass [" + className + "] does not exist for PlantStandard ["+standard + "]";
        }

        public InvalidPlantClassException(string className, Exception inner)
            : base()
        {
            message = "PlantClass [" + className + "] does not exist!";
            innerException = inner;
        }

        public InvalidPlantClassException(string className, string standard, Exception inner)
            : base()
        {
            message = "PlantClass [" + className + "] does not exist for PlantStandard [" + standard + "]";
            innerException = inner;
        }
    }

    public class InvalidPlantObjectException : ExceptionGeneral
    {
        public InvalidPlantObjectException()
            : base()
        {

        }

        /// <summary>
        /// keyA is inserted as given; the overloads with a plant argument add the plant that was
        /// searched.
        /// </summary>
        public InvalidPlantObjectException(string keyA)
            : base()
        {
             message = "PlantObject [" + keyA + "] does not exist!";
        }

        public InvalidPlantObjectException(string keyA, string plant)
            : base()
        {
            // The second string is the plant name, not a standard, unlike
            // InvalidDesignPartException, whose second string is a standard.
            message = "PlantObject [" + keyA + "] does not exist for Plant [" + plant + "]";
        }

        public InvalidPlantObjectException(string keyA, Exception inner)
            : base()
        {
            message = "PlantObject [" + keyA + "] does not exist!";
            innerException = inner;
        }

        public InvalidPlantObjectException(string keyA, string plant, Exception inner)
            : base()
        {
            message = "PlantObject [" + keyA + "] does not exist for Plant [" + plant + "]";
            innerException = inner;
        }
    }

    public class InvalidDesignPartException : ExceptionGeneral
    {
        public InvalidDesignPartException()
            : base()
        {

        }

        public InvalidDesignPartException(string keyA)
            : base()
        {
            message = "DesignPart [" + keyA + "] does not exist!";
        }

        public InvalidDesignPartException(string keyA, string standard)
            : base()
        {
            // The second string names the PlantStandard the design part was expected in.
            message = "DesignPart [" + keyA + "] does not exist for PlantStandard [" + standard + "]";
        }

        public InvalidDesignPartException(string keyA, Exception inner)
            : base()
        {
            message = "DesignPart [" + keyA + "] does not exist!";
            innerException = inner;
        }

        public InvalidDesignPartException(string keyA, string standard, Exception inner)
            : base()
        {
            message = "DesignPart [" + keyA + "] does not exist for PlantStandard [" + standard + "]";
            innerException = inner;
        }
    }

    /// <summary>
    /// Because this type does not derive from ExceptionGeneral, a catch block for ExceptionGeneral
    /// does not catch it, and its text is read from Message rather than ExceptionMessage.
    /// </summary>
    public class InvalidDocumentException : Exception
    {
        public InvalidDocumentException()
            : base()
        {

        }

        public InvalidDocumentException(string message)
            :base(message)
        {
        }

        /// <summary>
        /// Both values go to the base constructor, so the standard Message and InnerException
        /// properties hold them.
        /// </summary>
        public InvalidDocumentException(string message, Exception inner)
            :base(message, inner)
        {
        }
    }

    public class InvalidTechnicalClassException : ExceptionGeneral
    {
        public InvalidTechnicalClassException()
            : base()
        {

        }

        public InvalidTechnicalClassException(string techClass)
            : base()
        {
             message = "TechnicalClass [" + techClass + "] does not exist!";
        }

        public InvalidTechnicalClassException(string techClass, Exception inner)
            : base()
        {
            message = "TechnicalClass [" + techClass + "] does not exist!";
            innerException = inner;
        }
    }

    public class InvalidTechnicalAttributeException : ExceptionGeneral
    {
        public InvalidTechnicalAttributeException()
            : base()
        {

        }

        public InvalidTechnicalAttributeException(string attribute)
            : base()
        {
             message = "TechnicalAttribute [" + attribute + "] does not exist!";
        }

        public InvalidTechnicalAttributeException(string attribute, Exception inner)
            : base()
        {
            message = "TechnicalAttribute [" + attribute + "] does not exist!";
            innerException = inner;
        }
    }

    public class InvalidGUIDException : ExceptionGeneral
    {
        /// <summary>
        /// Set only by the two argument-taking constructors and left null by the empty one.
        /// </summary>
        string objectType;


        public InvalidGUIDException()
            : base()
        { 
        }

        public InvalidGUIDException(string GUID, string objectType)
            : base()
        {
            // Unlike the other subclasses, the message holds the GUID string alone rather than a
            // sentence, so a caller must combine ExceptionMessage with BusinessObjectType to
            // report what failed.
            this.message = GUID;
            this.objectType = objectType;
        }

        public InvalidGUIDException(string GUID, string objectType, Exception inner)
            : base()
        {
            this.message = GUID;
            this.objectType = objectType;
            innerException = inner;
        }

        /// <summary>
        /// Exposes the object type passed to the constructor; null when the parameterless
        /// constructor was used.
        /// </summary>
        public string BusinessObjectType
        {
            get { return objectType; }
        }
    }
}
