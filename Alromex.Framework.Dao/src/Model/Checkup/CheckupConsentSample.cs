namespace Alromex.Framework.Dao.Model.Checkup
{
	/// <summary>
	/// Consent form template. Annotations holds JSON text that this type keeps as a string without
	/// parsing it.
	/// </summary>
	public class CheckupConsentSample
	{
		public int ID { get; set; }
		public string Title { get; set; }
		public string FullFilePathName { get; set; }

		/// <summary> TB_CHECKUP_CONSENT_SAMPLE 는 AllDrive, 경로 구성 다름 </summary>
		public string UBRSPathName { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }

		/// <summary> IN@Y-RD01@검진센터&OP@Y-RD01@검진센터  CSS(Cross System Boundary)  UserCode³DirectoryName  </summary>
		public string ActivatedCheckup { get; set; }

		/// <summary> [{"Annotation":[{"Points":[{"X":12,"Y":16},{"X":73,"Y":26},{"X":70,"Y":37},{"X":62,"Y":49},{"X":18,"Y":68},{"X":133,"Y":0},{"X":73,"Y":187},{"X":132,"Y":225},{"X":62,"Y":350}],"AnnotationType":2}]}] </summary>
		public string Annotations { get; set; }

		/// <summary> 양식-검진유형과 함께 정렬 </summary>
		public int OrderNumber { get; set; }
		public string ModifiedUserID { get; set; }
		public System.DateTime ModifiedDateTime { get; set; }
		/// <summary>
		/// IsDeleted marks a row as deleted while keeping it; DeletedDateTime is not nullable and
		/// reads DateTime.MinValue when the column is empty.
		/// </summary>
		public bool IsDeleted { get; set; }
		public string DeletedUserId { get; set; }
		public System.DateTime DeletedDateTime { get; set; }
	}
}
