using System.Collections.Generic;
using System.Dynamic;

namespace Rage
{
    /// <summary>
    /// Keeps whatever members plugins set on it; a member never set reads as null.
    /// </summary>
    public class MetadataObject : DynamicObject
    {
        private readonly Dictionary<string, object> m_members = new Dictionary<string, object>();

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            lock (m_members) m_members.TryGetValue(binder.Name, out result);
            return true;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            lock (m_members) m_members[binder.Name] = value;
            return true;
        }
    }
}
