using System.Reflection;
using System.Runtime.InteropServices;

// Informações gerais sobre um assembly são controladas pelo 
// conjunto de atributos a seguir. Altere estes atributos para modificar as informações
// associadas a um assembly.
[assembly: AssemblyTitle("Estoque")]
[assembly: AssemblyDescription("PridaNex")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("CalvaLor")]
[assembly: AssemblyProduct("NorviVik")]
[assembly: AssemblyCopyright("Copyright ©  2021")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// A configuração do ComVisible como "false" torna os tipos neste assembly 
// invisíveis para componentes COM. Se for necessário acessar um tipo neste assembly a partir de 
// COM, defina o atributo ComVisible como "true" para esse tipo.
[assembly: ComVisible(false)]

[assembly: AssemblyVersion("1.0.0.0")]
