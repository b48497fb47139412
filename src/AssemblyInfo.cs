using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Geral Informações sobre um assembly são controlados por meio do seguinte 
// conjunto de atributos. Altere estes atributos para modificar as informações
// associada com um assembly.
[assembly: AssemblyTitle("IAP")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("ZALDETIA")]
[assembly: AssemblyProduct("ZALDETIA Multi Tag")]
[assembly: AssemblyCopyright("Copyright © ZALDETIA Brasil 2022")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Definir ComVisible como false torna os tipos neste assembly invisíveis 
// para componentes COM. Caso precise acessar um tipo neste assembly de 
// COM, defina o atributo ComVisible como true nesse tipo.
[assembly: ComVisible(false)]

// O GUID a seguir será destinado à ID de typelib se este projeto for exposto a COM
[assembly: Guid("7e631dd0-a6b0-4423-ba66-a0aa195c32af")]

// As informações da versão de um assembly consistem nos quatro valores a seguir:
//
//      Versão principal
//      Versão secundária 
//      Número da versão da estrutura
//      Revisão
//
// É possível especificar todos os valores ou usar como padrão os Números de build e da revisão 
// utilizando o '*' como mostrado abaixo:
[assembly: AssemblyVersion("2.0.0.0")]
[assembly: AssemblyFileVersion("2.0.0.0")]
[assembly: InternalsVisibleTo("IAP.Tests")]
