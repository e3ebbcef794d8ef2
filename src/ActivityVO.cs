public class ActivityVO
{
    /// <summary>
    /// 活动id
    /// </summary>
    public int id;
    /// <summary>
    /// 活动本地数据
    /// </summary>
    public ActivityStaticVO localvo;
    /// <summary>
    /// 是否通过
    /// </summary>
    public int state;

    public ActivityVO()
    { }

    /// <summary>
    /// 测试用
    /// </summary>
    public static ActivityVO test()
    {
        ActivityVO vo = new ActivityVO();
        vo.id = 0;
        // Sample entry uses activity id 0; its definition comes from the static data lookup by
        // that id.
        vo.localvo = StaticDataModel.getActivityById(vo.id);
        // Test entries always get state 2.
        vo.state = 2;
        return vo;
    }



}
