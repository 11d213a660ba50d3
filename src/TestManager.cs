/*
 * Test buttons that build server data with GetMyData and start backend coroutines to create or
 * post it; both callbacks do nothing with the result code.
 */
using UnityEngine;

public class TestManager : MonoBehaviour
{

    public void PressNewButton()
    {
        Model.ServerData data = new Model.ServerData().GetMyData();
        StartCoroutine(BackendMaster.s_BackEndMaster.NewMyDataCoroutine(data, PressNewCallBack));
    }

    void PressNewCallBack(int result)
    {

    }

    public void PressPushButton()
    {
        Model.ServerData data = new Model.ServerData().GetMyData();
        StartCoroutine(BackendMaster.s_BackEndMaster.PostMyDataCoroutine(data, PressPushCallBack));
    }

    void PressPushCallBack(int result)
    {

    }
}
