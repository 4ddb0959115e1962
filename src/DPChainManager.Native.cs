using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Native side of the chain: hands the processor ids, in chain order, to the audio engine.
/// </summary>
public partial class DPChainManager {

    // The ids last handed to the engine stay pinned until the next call replaces them,
    // because the engine may go on reading the pointer after the call returns.
    GCHandle nativeChainListHandle;

    /// <summary>
    /// Copies the ids into a pinned array and passes its first element and the id count to
    /// the engine. An empty chain sends length 0 (with a valid pointer).
    /// </summary>
    unsafe void setNativeChainListLength(List<int> ids) {
        int[]    chainList    = new int[Math.Max(ids.Count, 1)];
        ids.CopyTo(chainList);

        GCHandle handle       = GCHandle.Alloc(chainList, GCHandleType.Pinned);
        int*     firstElement = (int*)handle.AddrOfPinnedObject();
        Managers.AUM.SetChainListAndLength(ref firstElement, ids.Count);

        // The previous list is released only now that the engine has been given the new one.
        if (nativeChainListHandle.IsAllocated) {
            nativeChainListHandle.Free();
        }
        nativeChainListHandle = handle;
    }
}
