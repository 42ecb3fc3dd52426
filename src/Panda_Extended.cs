// indeksi animacija u niz_animacija, isti kao za iste animacije u KontrolaAnimacija
public enum Panda_Extended
{
	IDLE = 0,
	/// <summary>
	/// GLADAN and MAZENJE share 16, so at run time the two names cannot be told apart.
	/// </summary>
	GLADAN = 16,
	MAZENJE = 16,
	HELLO = 19,
	UMORANEXTENDED = 21,
	GLADANEXT = 23,
	GLADANEXTEXT = 24,
	GLADANEXTEXT2 = 25,
	EXTENDED_2 = 26,
	EXENDED_3_PISI = 27,
	PISI = 29,
	OPRIOZUBE = 32,
	kraceHranaToEnd = 38,
	SKINESE = 43,
	SPAVA_LOOP = 45,
	SPAVA_BARODNI = 46,
	SPAVA_IDLE = 57
}
