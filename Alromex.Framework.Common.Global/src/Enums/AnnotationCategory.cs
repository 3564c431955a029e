using System;

namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// Enum of annotation category
    /// </summary>
    public enum AnnotationCategory
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Patient number
        /// </summary>
        PatientNumber = 1,

        /// <summary>
        /// Gender of patient
        /// </summary>
        Gender = 2,

        /// <summary>
        /// Name of patient
        /// </summary>
        PatientName = 3,

        /// <summary>
        /// Registration number
        /// </summary>
        RegistrationNumber = 4,

        /// <summary>
        /// Phone number
        /// </summary>
        PhoneNumber = 5,

        /// <summary>
        /// Post number
        /// </summary>
        PostNumber = 6,

        /// <summary>
        /// Address
        /// </summary>
        Address = 7,

        /// <summary>
        /// Date of writing
        /// </summary>
        WriteDateTime = 8,

        /// <summary>
        /// Name of hospital
        /// </summary>
        HospitalName = 9,

        /// <summary>
        /// yoyangbinho
        /// </summary>
        YoyangNumber = 10
    }
}
