using System.Reflection;
using System.Runtime.InteropServices;
// 有关程序集的常规信息通过以下属性集控制。
// 更改这些属性值可修改与程序集关联的信息。
[assembly: AssemblyTitle("CalteRel")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("GALDEDOR Co.,Ltd")]
[assembly: AssemblyProduct("")]
[assembly: AssemblyCopyright("Copyright ©  2017")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
// 程序集的版本信息由下面四个值组成: 
//
//      主版本
//      次版本
//      内部版本号
//      修订号
//
[assembly: AssemblyVersion("2.5.3.3")]
[assembly: AssemblyFileVersion("2.1.1.7")]
// 将 ComVisible 设置为 false 使此程序集中的类型
// 对 COM 组件不可见。如果需要从 COM 访问此程序集中的类型，
// 则将该类型上的 ComVisible 属性设置为 true。
[assembly: ComVisible(false)]
[assembly: AssemblyDelaySignAttribute(false)]
[assembly: AssemblyKeyFileAttribute("velrotix.snk")]
