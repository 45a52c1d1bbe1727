/*
 * Collections of Variable objects keyed by name, and of VariableGroup objects keyed by group name.
 * Adding an item whose key already exists never creates a second entry. A variable is folded into
 * the existing one with Variable.Merge, and a group's variables are added into the existing group
 * the same way, so the first instance under a key stays and is updated in place. Lookups scan the
 * list in order, and name or position misses return null instead of throwing.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using App.Strings;

namespace App.Interop
{
    [DebuggerDisplay("Name = {Name}, {Count} value(s)")]
    public class VariableGroup : IEnumerable<Variable>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string name;

        public IReadOnlyCollection<Variable> Variables => variables;

        public string GroupName => name;

        public int Count => variables.Count;

        /// <summary>
        /// Returns the first variable with that exact name, or null; AddVariables keeps names
        /// unique, so there is at most one.
        /// </summary>
        public Variable this[string name]
        {
            get
            {
                if (variables.Count == 0) return null;
                var getter = variables.Where(value => value.Name == name);
                if (!getter.Any()) return null;
                return getter.First();
            }
        }

        /// <summary>
        /// Positions at or past Count give null; a negative position reaches the list indexer,
        /// which throws.
        /// </summary>
        public Variable this[int position] => position < variables.Count ? variables[position] : null;

        /// <summary>
        /// Builds new groups on every read, keyed by each variable's Group; the variables are added
        /// by reference, and since names are already unique here no merging happens. Example:
        /// motor.speed, motor.temp and pump.flow give a motor group of two and a pump group of one.
        /// </summary>
        public IReadOnlyCollection<VariableGroup> GroupByName
        {
            get
            {
                var groups = new Dictionary<string, VariableGroup>();

                foreach (var result in variables)
                {
                    VariableGroup group;
                    if (!groups.TryGetValue(result.Group, out group))
                        groups[result.Group] = group = new VariableGroup(result.Group);
                    group.AddVariables(result);
                }

                return groups.Values;
            }
        }

        private List<Variable> variables = new List<Variable>();

        /// <summary>
        /// A null values array, as the shorter constructors pass, adds nothing.
        /// </summary>
        public VariableGroup(string category, params Variable[] values)
        {
            if (string.IsNullOrWhiteSpace(category))
                throw new ConfigurationException(StringTable.GetString130());
            name = category;
            AddVariables(values);
        }
        
        public VariableGroup() : this(StringTable.GetString129(), null)
        { }

        public VariableGroup(string name) : this(name, null)
        { }

        public VariableGroup(Variable[] variables) : this(StringTable.GetString129(), variables)
        { }

        public void Clear()
        {
            variables.Clear();
        }

        #region populators

        /// <summary>
        /// Each incoming variable is looked up by name. A new name is appended; an existing one
        /// receives the incoming value, timestamp and age through Merge, and the incoming instance
        /// is dropped. Example: adding x = 1 then x = 2 leaves one entry x with value 2. Unit and
        /// type are not compared, and a null element throws.
        /// </summary>
        public void AddVariables(params Variable[] values)
        {
            if (values == null) return;
            foreach (var value in values)
            {
                var variable = this[value.Name];
                if (variable == null)
                    variables.Add(value);
                else variable.Merge(value);
            }
        }

        #endregion
        
        #region enumeration

        public IEnumerator<Variable> GetEnumerator() => variables.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => variables.GetEnumerator();
        
        #endregion
    }

    public class VariableGroupCollection : IEnumerable<VariableGroup>
    {
        private readonly List<VariableGroup> tables = new List<VariableGroup>();

        public void Clear()
        {
            tables.Clear();
        }

        /// <summary>
        /// A group whose name is new is stored as it is, by reference; otherwise its variables are
        /// merged into the stored group and the passed group is not kept.
        /// </summary>
        public void AddGroups(params VariableGroup[] rows)
        {
            foreach (var result in rows)
            {
                var test = this[result.GroupName];
                if (test == null)
                {
                    tables.Add(result);
                }
                else
                {
                    foreach (Variable getter in result) test.AddVariables(getter);
                }
            }
        }

        #region enumeration

        public IEnumerator<VariableGroup> GetEnumerator() => tables.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => tables.GetEnumerator();

        #endregion

        #region accessors

        public int Count => tables.Count;

        public IReadOnlyCollection<string> GroupNames
        {
            get
            {
                // Returns null rather than an empty list when there are no groups.
                if (tables.Count == 0) return null;
                var getter = tables.Select(value => value.GroupName);
                return new List<string>(getter);
            }
        }

        public VariableGroup this[string name]
        {
            get
            {
                if (tables.Count == 0) return null;
                var getter = tables.Where(value => value.GroupName == name);
                if (!getter.Any()) return null;
                return getter.First();
            }
        }

        /// <summary>
        /// Indexes at or past Count give null, and a negative index throws from the list.
        /// </summary>
        public VariableGroup this[int index] => index < tables.Count ? tables[index] : null;

        #endregion
    }
}
