/*
 * Email command codes: requests use 1 to 4, and the PUSH_ entries start at 10001.
 */
using UnityEngine;

public enum EmailCmd
{
    EMAIL_READ = 1,
    EMAIL_GET_ITEM = 2,
    EMAIL_DELETE = 3,
    GET_EMAIL_LIST = 4,
    PUSH_ADD_EMAIL = 10001,
    PUSH_REMOVE_EMAIL = 10002
}
