using UnityEngine;

//自定义一个void类型的委托，指向 空返回值的方法
//定义一个空类型委托(返回值类型，和参数个数类型）函数指针
public delegate void MyDelegateFun();
