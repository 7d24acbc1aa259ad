/*
 * A module of the application: BaseApplication starts its Setup as a coroutine with the app style
 * and the data nodes of the config.
 */
using System.Collections;
using System.Collections.Generic;

public interface IModule
{
    IEnumerator Setup(Style pStyle, List<DataNode> pNode = null, string pLanguage = "fr");
}
