// The game server stand-in's stories: each player's place in each story. A story the player has
// not begun starts at node 1; each finish request moves on to the next node of the shipped
// StoryConfig rows, and past the last one (or on skip) the story is done (node 0).
using System.Linq;
using Data;

namespace GameServer
{
    public partial class Server
    {
        private void RegisterStory()
        {
            On<C2G_FinishStoryRequest>((c, request) =>
            {
                var response = new G2C_FinishStoryResponse { StoryId = request.StoryId };
                var story = c.account?.Story?.Storys.FirstOrDefault(s => s.Storyid == request.StoryId);
                if (c.account?.Story == null || TableArray("StoryConfig", request.StoryId, "Id", 1).Length == 0 || story != null && story.StoryNodeId == 0)
                {
                    response.ErrorCode = ErrorCode.ERR_Exception;
                    return response;
                }
                if (story == null)
                    c.account.Story.Storys.Add(story = new StoryInfo { Storyid = request.StoryId, StoryNodeId = 1 });
                else if (request.IsSkip || TableArray("StoryConfig", request.StoryId, "Id", story.StoryNodeId + 1).Length == 0)
                    story.StoryNodeId = 0;
                else
                    story.StoryNodeId++;
                response.StoryNodeId = story.StoryNodeId;
                return response;
            });
        }
    }
}
