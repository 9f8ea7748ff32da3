/*
 * Serializable state element holding the QA testing session id, which stays empty until set.
 */
using UnityEngine;
using Unidux;
using System;

[Serializable]
public class QATestingState : StateElement
{
    public string SessionId = string.Empty;

}
