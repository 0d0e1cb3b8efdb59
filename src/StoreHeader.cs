/*
 * Store header that adds nothing to the ShellHeader behaviour.
 */
using UnityEngine;

public class StoreHeader : ShellHeader
{

}
