/*
 * Supplies a fixed set of short motivational sayings, mostly Chinese and a few English, through an
 * integer indexer that returns one saying for each index. There is no state, so any instance gives
 * the same text for the same index.
 */
namespace IMPP.Client
{
    /// <summary>
    /// Has no fields and only the indexer as a member, so instances are interchangeable.
    /// </summary>
    public class LoadingWords
    {
        /// <summary>
        /// Read-only indexer whose valid keys are 0 through 63, giving 64 sayings; there is no
        /// count property, so callers must know that range themselves.
        /// </summary>
        public string this[int index]
        {
            get
            {
                // Starts empty, but every switch branch, the default included, assigns it, so the
                // result is never empty.
                string r = "";
                switch (index)
               {
                    // Embedded \r\n sequences split a saying into lines for multi-line display;
                    // index 0 yields two lines.
                    case 0: r = "每一个成功者都有一个开始。\r\n勇于开始，才能找到合创共赢之路。"; break;
                    case 1: r = "宝剑锋从磨砺出，梅花香自苦寒来。"; break;
                    case 2: r = "世界会向那些有目标和远见的人让路。"; break;
                    case 3: r = "与其临渊羡鱼，不如退而结网。"; break;
                    case 4: r = "若不给自己设限，\r\n则人生中就没有限制你发挥的藩篱。"; break;
                    case 5: r = "赚钱之道很多，\r\n但是找不到赚钱的种子，\r\n便成不了事业家。"; break;
                    case 6: r = "最有效的资本是我们的信誉，\r\n它24小时不停为我们工作。";  break;
                    case 7: r = "你的脸是为了呈现上帝赐给人类最贵重的礼物——微笑，\r\n一定要成为你工作最大的资产。"; break;
                    case 8: r = "世上并没有用来鼓励工作努力的赏赐，所有赏赐都只是用来奖励工作成果的。"; break;
                    case 9: r = "即使是不成熟的尝试，\r\n也胜于胎死腹中的策略。"; break;
                    case 10: r = "积极的人在忧患中发现机会，\r\n消极的人在机会中感受忧患。"; break;
                    case 11: r = "旁观者的姓名\r\n永远爬不到比赛的计分板上。"; break;
                    case 12: r = "莫找借口失败，只找理由成功。"; break;
                    case 13: r = "有困难要上。\r\n没有困难，创造困难也要上。"; break;
                    case 14: r = "世上没有绝望的处境，\r\n只有对处境绝望的人。"; break;
                    case 15: r = "高山起微尘，千里始足下。";break;
                    case 16: r = "环境不会改变，\r\n解决之道在于改变自己。"; break;
                    case 17: r = "大多数人想要改造这个世界，\r\n但却罕有人想改造自己。"; break;
                    case 18: r = "未曾失败的人恐怕也未曾成功过。"; break;
                    case 19: r = "挫折其实就是迈向成功所应缴的学费。"; break;
                    case 20: r = "任何的限制，\r\n都是从自己的内心开始的。"; break;
                    case 21: r = "一个能从别人的观念来看事情，\r\n能了解别人心灵活动的人，\r\n永远不必为自己的前途担心。"; break;
                    case 22: r = "凡真心尝试助人者，\r\n没有不帮到自己的。"; break;
                    case 23: r = "销售是从被别人拒绝开始的。"; break;
                    case 24: r = "你可以这样理解 impossible\r\n——I'm possible （我是可能的）。"; break;
                    case 25: r = "成功的人是跟别人学习经验，\r\n失败的人只跟自己学习经验。"; break;
                    case 26: r = "成功不是将来才有的，而是从决定去做的那一刻起，持续累积而成。"; break;
                    case 27: r = "人生最大的成就，\r\n就是能从失败中站起来。"; break;
                    case 28: r = "成功呈概率分布，关键是你能不能坚持到成功开始呈现的那一刻。"; break;
                    case 29: r = "生命本身就是奇迹，每个人都要勇敢地去梦想，勇敢地创造奇迹。"; break;
                    case 30: r = "失败的是事，绝不应是人。"; break;
                    case 31: r = "操千曲而后晓声，观千剑而后识器。"; break;
                    case 32: r = "不经一番寒侧骨，怎得梅花扑鼻香。"; break;
                    case 33: r = "没有一种不通过蔑视、\r\n忍受和奋斗就可以征服的命运。"; break;
                    case 34: r = "行动是治愈恐惧的良药，\r\n而犹豫、拖延将不断滋养恐惧。"; break;
                    case 35: r = "日日行，不怕千万里。\r\n常常做，不怕千万事。"; break;
                    case 36: r = "成功的秘诀在于永不改变既定的目标。"; break;
                    case 37: r = "凡是新的事情在起头总是这样一来的，起初热心的人很多，而不久就冷淡下去，撒手不做了，因为他已经明白，不经过一番苦工是做不成的，而只有想做的人，才忍得过这番痛苦。"; break;
                    case 38: r = "逆水行舟用力撑，一篙松劲退千寻。"; break;
                    case 39: r = "绳锯木断，水滴石穿。"; break;
                    case 40: r = "耐心是一切聪明才智的基础。"; break;
                    case 41: r = "天行健，君子以自强不息。"; break;
                    // Index 37 is the longest entry and has no \r\n, so any line wrapping is left
                    // to whatever displays it.
                    case 42: r = "不受天磨非好汉，不遭人妒是庸才。"; break;
                    case 43: r = "企业最大的资产是人。"; break;
                    case 44: r = "你不能衡量，就无法管理。"; break;
                    case 45: r = "大成功靠团队，小成功靠个人。"; break;
                    case 46: r = "我们说要讲实际、重实效，\r\n却往往奖励了那些专会做表面文章、\r\n投机取巧的人。"; break;
                    case 47: r = "企业管理过去是沟通，现在是沟通，\r\n未来还是沟通。"; break;
                    case 48: r = "战略越精炼，就越容易被彻底地执行。"; break;
                    case 49: r = "产品质量，不是100分就是0分。"; break;
                    case 50: r = "将合适的人请上车，\r\n不合适的人请下车。"; break;
                    case 51: r = "三流的点子加一流的执行力，\r\n永远比\r\n一流的点子加三流的执行力更好。"; break;
                    case 52: r = "人才是利润最高的商品，\r\n能够经营好人才的企业\r\n才是最终的大赢家。"; break;
                    case 53: r = "合作是一切团队繁荣的根本。"; break;
                    case 54: r = "在没出现不同意见之前，\r\n不做出任何决策。"; break;
                    case 55: r = "员工培训是企业风险最小，\r\n收益最大的战略性投资。"; break;
                    case 56: r = "企业的执行力靠的就是纪律。"; break;
                    case 57: r = "预防是解决危机的最好方法。"; break;
                    case 58: r = "正确的决策来自众人的智慧。"; break;
                    case 59: r = "不满足让客户满意，\r\n要追求让客户感动，\r\n创造客户终身价值。"; break;
                    // Index 60 and the default branch return the same English text, so an
                    // out-of-range call cannot be told apart from index 60 by its result.
                    case 60: r = "Business is business."; break;
                    case 61: r = "Everybody’s business \r\nis nobody’s business."; break;
                    case 62: r = "Try again. Fail again. Fail better."; break;
                    case 63: r = "没有激流就称不上勇进，\r\n没有山峰则谈不上攀登。"; break;
                    // Catches any index outside 0 to 63, negatives included: index 64 or -1 both
                    // land here and return "Business is business." instead of throwing.
                    default: r = "Business is business."; break;
                }

                // Each branch returns a string literal, and strings are immutable, so callers
                // cannot alter the stored sayings.
                return r;
            }
        }
    }

}
