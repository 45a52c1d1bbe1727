namespace App.Controls
{
    using App.Strings;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直してください。
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0"), DebuggerNonUserCode]
    internal class LocalizedResources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal LocalizedResources()
        {
        }

        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(LocalizedResources.resourceMan, null))
                    resourceMan = new ResourceManager("\u2000.⁔", typeof(LocalizedResources).Assembly);
                return LocalizedResources.resourceMan;
            }
        }

        /// <summary>
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。すべて
        ///   の資源ルックアップで同じカルチャを使用します。
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return LocalizedResources.resourceCulture;
            }
            set
            {
                LocalizedResources.resourceCulture = value;
            }
        }

        [SpecialName]
        internal static byte[] GetResourceBytes01()
        {
            object det = LocalizedResources.ResourceManager.GetObject(StringTable.GetString676(), LocalizedResources.resourceCulture);
            return (byte[])det;
        }

        [SpecialName]
        internal static byte[] GetResourceBytes02()
        {
            object det = LocalizedResources.ResourceManager.GetObject(StringTable.GetString677(), LocalizedResources.resourceCulture);
            return (byte[])det;
        }

        [SpecialName]
        internal static byte[] GetResourceBytes03()
        {
            object obj = LocalizedResources.ResourceManager.GetObject(StringTable.GetString678(), LocalizedResources.resourceCulture);
            return (byte[])obj;
        }

        [SpecialName]
        internal static byte[] GetResourceBytes04()
        {
            object det = LocalizedResources.ResourceManager.GetObject(StringTable.GetString679(), LocalizedResources.resourceCulture);
            return (byte[])det;
        }

        [SpecialName]
        internal static byte[] GetResourceBytes05()
        {
            object det = LocalizedResources.ResourceManager.GetObject(StringTable.GetString680(), LocalizedResources.resourceCulture);
            return (byte[])det;
        }

        [SpecialName]
        internal static byte[] GetResourceBytes06()
        {
            object det = LocalizedResources.ResourceManager.GetObject(StringTable.GetString681(), LocalizedResources.resourceCulture);
            return (byte[])det;
        }

        [SpecialName]
        internal static byte[] GetResourceBytes07()
        {
            object det = LocalizedResources.ResourceManager.GetObject(StringTable.GetString682(), LocalizedResources.resourceCulture);
            return (byte[])det;
        }

        [SpecialName]
        internal static byte[] GetResourceBytes08()
        {
            object det = LocalizedResources.ResourceManager.GetObject(StringTable.GetString683(), LocalizedResources.resourceCulture);
            return (byte[])det;
        }

        [SpecialName]
        internal static byte[] GetResourceBytes09()
        {
            object det = LocalizedResources.ResourceManager.GetObject(StringTable.GetString684(), LocalizedResources.resourceCulture);
            return (byte[])det;
        }

        [SpecialName]
        internal static byte[] GetResourceBytes10()
        {
            object obj = LocalizedResources.ResourceManager.GetObject(StringTable.GetString685(), LocalizedResources.resourceCulture);
            return (byte[])obj;
        }

        [SpecialName]
        internal static byte[] GetResourceBytes11()
        {
            object det = LocalizedResources.ResourceManager.GetObject(StringTable.GetString686(), LocalizedResources.resourceCulture);
            return (byte[])det;
        }

        [SpecialName]
        internal static byte[] GetResourceBytes12()
        {
            object det = LocalizedResources.ResourceManager.GetObject(StringTable.GetString687(), LocalizedResources.resourceCulture);
            return (byte[])det;
        }

        [SpecialName]
        internal static byte[] GetResourceBytes13()
        {
            object obj = LocalizedResources.ResourceManager.GetObject(StringTable.GetString688(), LocalizedResources.resourceCulture);
            return (byte[])obj;
        }

        [SpecialName]
        internal static byte[] GetResourceBytes14()
        {
            object det = LocalizedResources.ResourceManager.GetObject(StringTable.GetString689(), LocalizedResources.resourceCulture);
            return (byte[])det;
        }

        [SpecialName]
        internal static byte[] GetResourceBytes15()
        {
            object det = LocalizedResources.ResourceManager.GetObject(StringTable.GetString690(), LocalizedResources.resourceCulture);
            return (byte[])det;
        }

        [SpecialName]
        internal static byte[] GetResourceBytes16()
        {
            object det = LocalizedResources.ResourceManager.GetObject(StringTable.GetString691(), LocalizedResources.resourceCulture);
            return (byte[])det;
        }

        [SpecialName]
        internal static byte[] GetResourceBytes17()
        {
            object det = LocalizedResources.ResourceManager.GetObject(StringTable.GetString692(), LocalizedResources.resourceCulture);
            return (byte[])det;
        }

        [SpecialName]
        internal static byte[] GetResourceBytes18()
        {
            object det = LocalizedResources.ResourceManager.GetObject(StringTable.GetString693(), LocalizedResources.resourceCulture);
            return (byte[])det;
        }

        [SpecialName]
        internal static byte[] GetResourceBytes19()
        {
            object det = LocalizedResources.ResourceManager.GetObject(StringTable.GetString694(), LocalizedResources.resourceCulture);
            return (byte[])det;
        }
    }
}
