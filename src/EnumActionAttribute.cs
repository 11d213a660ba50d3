using System;

/// <summary>
/// intを受け取るボタンのハンドラに、ボタンが渡すenumの型を付ける
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class EnumActionAttribute : Attribute
{
    public EnumActionAttribute(Type enumType)
    {
    }
}
