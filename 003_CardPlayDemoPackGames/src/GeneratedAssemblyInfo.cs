using System.Reflection;

// Change this file at your own risk, as it will be generated automatically.

[assembly: System.Reflection.AssemblyCompanyAttribute("Sample Studio")]
[assembly: System.Reflection.AssemblyCopyrightAttribute("Copyright © 2012 Sample Studio")]
[assembly: System.Reflection.AssemblyDescriptionAttribute("CardPlay Developer Preview")]
[assembly: System.Reflection.AssemblyFileVersionAttribute("0.3.0.0")]
[assembly: System.Reflection.AssemblyInformationalVersionAttribute("0.3.0.0")]
[assembly: System.Reflection.AssemblyProductAttribute("CardPlay")]
[assembly: System.Reflection.AssemblyTitleAttribute("CardPlay.DemoPack")]
[assembly: System.Reflection.AssemblyTrademarkAttribute("")]
[assembly: System.Reflection.AssemblyVersionAttribute("0.3.0.0")]
