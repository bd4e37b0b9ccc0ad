/*
 * A dynamic object whose member invocations are not supported: invoking any member throws
 * NotImplementedException rather than calling a game command.
 */
using System;
using System.Dynamic;

namespace Rage.Native
{
    public sealed class DynamicNativeFunction : DynamicObject
    {
        public sealed override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: DynamicNativeFunction.TryInvokeMember isn't available yet");
        }
    }
}
