// Stands in for the UniWebView web-view plugin: the game names only the type (UIGateway.webviewclose).
using UnityEngine;

public class UniWebView : MonoBehaviour
{
}
