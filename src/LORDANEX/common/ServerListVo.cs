/*
 * Server list reply: recommended and common servers plus the client version bounds.
 */
using System.Collections.Generic;

public class ServerListVo
{
    public List<ServerVo> recommend;
    public List<ServerVo> common;

    public int minVersion;
    public int maxVersion;
}
