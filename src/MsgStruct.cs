using UnityEngine;

//委托 -> 指向函数的指针
public struct MsgStruct
{
    //存储需要提示文字
    public string btnStr;

    //回调委托函数指针
    public MyDelegateFun mCallBack;
}
