using System;
using System.Reflection;
using System.Reflection.Emit;
using MelmeTia.Resources;

namespace MelmeTia.Tests
{
    /// <summary>
    /// Stand-in for the separately loaded language library RTCSResource reads (not part of this
    /// repository): a type named RTResources whose properties answer their own key. Swapped into
    /// RTCSResource for one test and put back on Dispose.
    /// </summary>
    internal sealed class KeyLanguageLibrary : IDisposable
    {
        private readonly object m_oldResLib = ResField("m_ResLib").GetValue(null);
        private readonly object m_oldResIndex = ResField("ResourceDLLIndex").GetValue(null);

        public KeyLanguageLibrary(Assembly library)
        {
            ResField("m_ResLib").SetValue(null, library);
            typeof(RTCSResource).GetMethod("SetResourceDLLIndex", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        public void Dispose()
        {
            ResField("m_ResLib").SetValue(null, m_oldResLib);
            ResField("ResourceDLLIndex").SetValue(null, m_oldResIndex);
        }

        private static FieldInfo ResField(string name)
        {
            return typeof(RTCSResource).GetField(name, BindingFlags.NonPublic | BindingFlags.Static);
        }

        /// <summary>A library whose RTResources type has one property for each key, answering the key.</summary>
        public static Assembly Build(string name, string keys)
        {
            AssemblyBuilder library = AssemblyBuilder.DefineDynamicAssembly(new AssemblyName(name), AssemblyBuilderAccess.Run);
            TypeBuilder type = library.DefineDynamicModule(name).DefineType("RTResources", TypeAttributes.Public);
            foreach (string key in keys.Split(' '))
            {
                MethodBuilder getter = type.DefineMethod("get_" + key,
                    MethodAttributes.Public | MethodAttributes.Static | MethodAttributes.SpecialName, typeof(string), Type.EmptyTypes);
                ILGenerator il = getter.GetILGenerator();
                il.Emit(OpCodes.Ldstr, key);
                il.Emit(OpCodes.Ret);
                type.DefineProperty(key, PropertyAttributes.None, typeof(string), null).SetGetMethod(getter);
            }
            type.CreateType();
            return library;
        }
    }
}
