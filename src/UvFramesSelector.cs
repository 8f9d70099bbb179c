/*
 * Lazily loads one UvFramesSelector from Resources at Breaks/FrameSelector and serves UV sets from
 * its frameList, whose order must follow meshType, so defaultBreak reads entry 0.
 */
using UnityEngine;

public class UvFramesSelector : MonoBehaviour {

    public enum meshType { defaultBreak, sirpale1,  };
    private static UvFramesSelector instance;
    [SerializeField]
    UvFrame[] frameList;

    public static void Init()
    {
        if (instance == null)
        {
            instance = ResourcesHelper.Load<UvFramesSelector>("Breaks/FrameSelector");
        }
    }

    public UvFrameData getFrameInternal(meshType _mesh, UvFrame.frameType _frame)
    {
		
        return frameList[(int)_mesh].getFrameData(_frame);
    }

    public static UvFrameData getFrame(meshType _mesh, UvFrame.frameType _frame)
    {

        // Loads the instance on first use, so callers need no setup.
        Init();
        return instance.getFrameInternal(_mesh, _frame);
    }


    public UvFrame getFrameList( meshType _mesh)
    {
        return frameList[(int)_mesh];
    }
}
