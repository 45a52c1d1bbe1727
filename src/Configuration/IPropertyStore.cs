namespace Configuration
{
    /// <summary>
    /// The helper library that keeps a StoredFile's data collection (loaded at run time, like the workbook's IDataBuffer):
    /// Lookup/Fetch give a new or opened collection, the others act on one.
    /// </summary>
    public interface IPropertyStore
    {
        object Lookup(string fileName);

        object Fetch(string fileName);

        string Format(object target);

        bool Enabled();

        void Enabled(bool value);

        void Merge(object target, string name);

        void Replace(object target, string name);

        void SetAt(object target, string name, string value);

        void UpdateAt(object target, string name, string value);

        void Assign(object target);

        void Clear(object target);

        void Set(object target, string fileName);

        void Update(object target, string fileName);

        void Insert(object target, string fileName);

        void Append(object target, string fileName);
    }
}
