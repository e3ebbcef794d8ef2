// Namespaces the files import and take no type from; they only need to exist.
namespace Game.FrameWork.BaseFrame { }
namespace Game.FrameWork.Patterns.Observer { }
namespace Game.FrameWork.Utils { }
namespace Game.FrameWork.Util { }
namespace Game.FrameWork.Tools { }
namespace Game.FrameWork.Model { }
namespace Assets.Script.Common { }
namespace Assets.Script.Model { }
namespace Assets.Script.Serclient { }
namespace Game.UI.UIComponent { }
namespace Game.Http { }
