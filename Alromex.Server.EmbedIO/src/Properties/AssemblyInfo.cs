using System.Reflection;
using System.Runtime.InteropServices;

// 어셈블리에 대한 일반 정보는 다음 특성 집합을 통해 제어됩니다.
[assembly: AssemblyTitle("Alromex.Server.EmbedIO")]
[assembly: AssemblyDescription("Alromex mobile server: HTTPS web APIs and WebSockets for the clinic's tablets")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("Alromex.Server.EmbedIO")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// ComVisible을 false로 설정하면 이 어셈블리의 형식이 COM 구성 요소에 표시되지 않습니다.
[assembly: ComVisible(false)]

// Server.GetWebServerOptions passes this GUID to netsh as the appid of the certificate binding.
[assembly: Guid("a8b98e80-da38-4ab3-86df-db240bf6e42c")]

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Alromex.Tests")]
